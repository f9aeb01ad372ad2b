/*
 * Checks the project tree that the search builds from a rebuilt database of three projects, one of
 * which has no loggers. Projects are listed newest first, a search text keeps only projects whose
 * names start with it, and ticking a project's box flows down to its loggers.
 */
namespace WirelessRpt.Tests
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class ProjectListTests
    {
        public ProjectListTests()
        {
            Db.Create();
            Db.Project(1, "Warehouse A", "2025-12-30 08:00:00", 1);
            Db.Project(2, "Autoclave B", "2026-11-03 09:30:00", 2);
            Db.Project(3, "Warehouse C", "2026-01-05 07:00:00", 1);
            Db.Logger(1, "ZC02TS", "T1", new DateTime(2025, 12, 30, 8, 0, 0), new double[] { 20 });
            Db.Logger(2, "ZC02THS", "H1", new DateTime(2026, 11, 3, 9, 30, 0), new double[] { 20 }, new double[] { 50 });
            Db.Logger(2, "ZC01TPS", "P1", new DateTime(2026, 11, 3, 9, 30, 0), new double[] { 20 }, new double[] { 2 });
        }

        [Fact]
        public void QueryListsEveryProjectNewestFirstWithItsLoggers()
        {
            using (MainWindow window = new MainWindow())
            {
                window.Query();
                // Each node's text is the project date as month/day/year followed by its name,
                // ordered newest first.
                Assert.Equal(new[] { "11/03/2026 Autoclave B", "01/05/2026 Warehouse C", "12/30/2025 Warehouse A" }, window.Tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "ZC02THS H1", "ZC01TPS P1" }, window.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                // Warehouse C has no loggers, so its node has no children.
                Assert.Empty(window.Tree.Nodes[1].Nodes);
                Assert.Equal("ZC02TS T1", window.Tree.Nodes[2].Nodes[0].Text);
                Assert.Empty(window.Messages);
            }
        }

        [Fact]
        public void QueryWithTextListsOnlyProjectsStartingWithItOrSaysNoneFound()
        {
            using (MainWindow window = new MainWindow())
            {
                window.Get<TextBox>("SearchInfoTB").Text = "Ware";
                // Enter in the search box runs the same query as the search button.
                window.Call("SearchInfoTB_KeyDown", window.Form, new KeyEventArgs(Keys.Return));
                Assert.Equal(new[] { "01/05/2026 Warehouse C", "12/30/2025 Warehouse A" }, window.Tree.Nodes.Cast<TreeNode>().Select(n => n.Text));

                // "house" starts no project name, so the tree is emptied and one message is shown.
                window.Query("house");
                Assert.Empty(window.Tree.Nodes);
                Assert.Equal(new[] { "No information of this project found!" }, window.Messages);
            }
        }

        [Fact]
        public void CheckingAProjectChecksItsLoggersAndUncheckingALoggerUnchecksItsProject()
        {
            using (MainWindow window = new MainWindow())
            {
                window.Query();
                TreeNode project = window.Tree.Nodes[0];
                window.Check(project);
                Assert.True(project.Nodes.Cast<TreeNode>().All(n => n.Checked));

                // Unticking one logger unticks its project but leaves the other logger ticked.
                window.Check(project.Nodes[1], false);
                Assert.False(project.Checked);
                Assert.True(project.Nodes[0].Checked);

                // Ticking the logger again does not tick the project back.
                window.Check(project.Nodes[1]);
                Assert.False(project.Checked);
            }
        }
    }
}

/*
 * Exercises the Delete menu item of the main window against two seeded projects. The first project
 * has three loggers and the second has one, and each logger has two readings. The tests check
 * which rows are left in CollProject, Logger and CollData, what the project tree shows afterwards,
 * and which messages were raised. The fixture is built again before each test, so every test
 * starts from the same rows. Parallel runs are disabled for the assembly because the tests share
 * one database.
 */
namespace WirelessRpt.Tests
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class DeleteTests
    {
        private static readonly DateTime Start = new DateTime(2026, 10, 12, 8, 0, 0);

        /// <summary>
        /// xUnit calls this constructor before each test, so the deletes in one test never leak
        /// into another.
        /// </summary>
        public DeleteTests()
        {
            Db.Create();
            Db.Project(1, "Store", "2026-10-12 08:00:00", 2);
            Db.Logger(1, "ZC02TS", "T1", Start, new double[] { 20, 21 });
            Db.Logger(1, "ZC02THS", "H1", Start, new double[] { 20, 21 }, new double[] { 50, 51 });
            Db.Logger(1, "ZC02TPS", "P1", Start, new double[] { 20, 21 }, new double[] { 2, 3 });
            Db.Project(2, "Cellar", "2026-09-01 08:00:00", 1);
            Db.Logger(2, "ZC02TS", "T1", Start, new double[] { 10, 11 });
        }

        [Fact]
        public void DeletingCheckedLoggersRemovesThemAndTheirReadingsOnly()
        {
            using (MainWindow window = new MainWindow())
            {
                window.Query();
                // The assertions below expect Nodes[0] and Nodes[2] of the first project to be the
                // T1 and P1 loggers. They expect H1 to be the one left.
                window.Check(window.Tree.Nodes[0].Nodes[0]);
                window.Check(window.Tree.Nodes[0].Nodes[2]);
                window.Menu("删除(Delete)");
                Assert.Equal(1, Db.Count("select count(*) from Logger where ProjID = 1 and LogSerial = 'H1'"));
                Assert.Equal(1, Db.Count("select count(*) from Logger where ProjID = 1"));
                // H1 was seeded with both temperature and humidity readings, yet it is expected to
                // have only two CollData rows, one per collection time.
                Assert.Equal(2, Db.Count("select count(*) from CollData where ProjID = 1 and LogSerial = 'H1'"));
                Assert.Equal(2, Db.Count("select count(*) from CollData where ProjID = 1"));
                // The second project also has a logger named T1. Checking that its two readings
                // remain shows the delete is limited by project as well as by serial.
                Assert.Equal(2, Db.Count("select count(*) from CollData where ProjID = 2 and LogSerial = 'T1'"));
                Assert.Equal(2, Db.Count("select count(*) from CollProject"));
                Assert.Equal(new[] { "ZC02THS H1" }, window.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Empty(window.Messages);
            }
        }

        [Fact]
        public void DeletingACheckedProjectRemovesItAndListsTheOthers()
        {
            using (MainWindow window = new MainWindow())
            {
                window.Query();
                window.Check(window.Tree.Nodes[0]);
                window.Menu("删除(Delete)");
                Assert.Equal(0, Db.Count("select count(*) from CollProject where ProjID = 1"));
                Assert.Equal(0, Db.Count("select count(*) from Logger where ProjID = 1"));
                Assert.Equal(0, Db.Count("select count(*) from CollData where ProjID = 1"));
                Assert.Equal(2, Db.Count("select count(*) from CollData where ProjID = 2"));
                // The surviving project's node text is its start date as month/day/year followed
                // by its name.
                Assert.Equal(new[] { "09/01/2026 Cellar" }, window.Tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void DeleteNeedsOneCheckedProjectThatIsSelected()
        {
            using (MainWindow window = new MainWindow())
            {
                window.Query();
                TreeNode[] projects = window.Tree.Nodes.Cast<TreeNode>().ToArray();
                // With a project selected and nothing checked, zero checked projects also counts
                // as not exactly one, so the first attempt gives the one-project message.
                window.Tree.SelectedNode = projects[0];
                window.Menu("删除(Delete)");
                window.Check(projects[0].Nodes[1]);
                // Now loggers are checked in two projects, so the second attempt gives the same
                // message.
                window.Check(projects[1].Nodes[0]);
                window.Menu("删除(Delete)");
                // Unchecking leaves only the first project's P1 logger checked, while the
                // selection is on a logger of the second project. This gives a mismatch.
                window.Check(projects[1].Nodes[0], false);
                window.Tree.SelectedNode = projects[1].Nodes[0];
                window.Menu("删除(Delete)");
                // Selecting the second project node itself still mismatches the checked logger's
                // project. The selected node's project has to equal the checked project.
                window.Tree.SelectedNode = projects[1];
                window.Menu("删除(Delete)");
                string mismatch = "当前右击选择的项目名称与通过复选框得出的项目名称不符！";
                Assert.Equal(new[] { "You can choose only one project!", "You can choose only one project!", mismatch, mismatch }, window.Messages);
                // None of the four attempts deleted anything: all four loggers remain, and 4
                // loggers times 2 readings gives 8 CollData rows.
                Assert.Equal(4, Db.Count("select count(*) from Logger"));
                Assert.Equal(8, Db.Count("select count(*) from CollData"));
            }
        }
    }
}

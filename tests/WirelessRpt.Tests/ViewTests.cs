/*
 * Checks what the View command puts on the chart and the range boxes, the menu's rules for which
 * project it opens, the range set buttons, and legend ticks. The constructor builds three projects
 * that list newest first as Empty, Sterilizer and Store. Store has a temperature logger and a
 * temperature-humidity logger, Sterilizer has a pressure logger measuring in bar plus a humidity
 * logger, and Empty has one logger without readings.
 */
namespace WirelessRpt.Tests
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Steema.TeeChart;
    using Xunit;

    public class ViewTests
    {
        private static readonly DateTime Start = new DateTime(2026, 10, 12, 8, 0, 0);

        public ViewTests()
        {
            Db.Create();
            Db.Project(1, "Store", "2026-10-12 08:00:00", 2);
            Db.Logger(1, "ZC02TS", "T1", Start, new[] { 20.5, 21.0, 22.5, 21.5 });
            Db.Logger(1, "ZC02THS", "H1", Start, new[] { 19.0, 23.0, 20.0, 21.0 }, new[] { 55, 60.5, 58, 50 });
            // Sterilizer's pressure unit is bar, which shows up in the right axis caption and the
            // unit label.
            Db.Project(2, "Sterilizer", "2026-11-03 09:30:00", 2, "bar");
            Db.Logger(2, "ZC01TPS", "P1", Start, new double[] { 120, 121 }, new[] { 2.0, 2.1 });
            Db.Logger(2, "ZC02THS", "H2", Start, new double[] { 119, 122 }, new double[] { 40, 45 });
            Db.Project(3, "Empty", "2026-12-01 07:00:00", 1);
            // An empty reading array gives E1 a logger row but no readings.
            Db.Logger(3, "ZC02TS", "E1", Start, new double[0]);
        }

        [Fact]
        public void ViewDrawsEachChannelAndFillsTheRangeBoxes()
        {
            using (MainWindow window = new MainWindow())
            {
                window.Query();
                window.View(2);
                TChart chart = window.Chart;
                // The header is the project's date and name.
                Assert.Equal("10/12/2026 Store", chart.Header.Text);
                Assert.Equal(new[] { "T1-T", "H1-T", "H1-H" }, chart.Series.Select(s => s.Title));
                // Humidity goes on the right axis, and both temperature series stay on the left.
                Assert.Equal(chart.Axes.Right, chart.Series[2].CustomVertAxis);
                Assert.Equal(19.0, chart.Axes.Left.MinYValue);
                // 19.0 and 23.0 are the lowest and highest temperatures over T1 and H1, and both
                // come from H1.
                Assert.Equal(23.0, chart.Axes.Left.MaxYValue);
                // The left maximum sits 0.01 above the highest temperature, so 23.0 becomes 23.01.
                Assert.Equal(23.01, chart.Axes.Left.Maximum, 6);
                Assert.Equal(50.0, chart.Axes.Right.Minimum);
                // The right axis spans exactly the humidity readings, 50 to 60.5.
                Assert.Equal(60.5, chart.Axes.Right.Maximum);
                Assert.Equal(Start, DateTime.FromOADate(chart.Axes.Bottom.Minimum));
                Assert.Equal(Start.AddMinutes(3), DateTime.FromOADate(chart.Axes.Bottom.Maximum));
                // The range boxes show the data bounds as text, without the 0.01 added on the left
                // end.
                Assert.Equal(new[] { "19", "23", "50", "60.5" }, new[] { "leftRangeStart", "leftRangeEnd", "rightRangeStart", "rightRangeEnd" }.Select(b => window.Get<TextBox>(b).Text));
                // The end picker takes the last reading's time, three minutes after the first.
                Assert.Equal(Start.AddMinutes(3), window.Get<DateTimePicker>("dateRangeEnd").Value);
                Assert.Equal("（Humidity %RH）", chart.Axes.Right.Title.Caption);
                Assert.Equal("%RH", window.Get<Label>("label17").Text);
                Assert.True(window.Get<Button>("button1").Enabled);
                Assert.Empty(window.Messages);
                ProjInfo info = window.Get<ProjInfo>("projectInfo");
                // ProjInfo keeps each serial's sub-probe names and units: one-probe T1 has one
                // name, and two-probe H1 has two units.
                Assert.Equal(new[] { "T" }, info.SerialAndSubProbeName["T1"]);
                Assert.Equal(new[] { "℃", "x" }, info.SerialAndSubProbeUnit["H1"]);
            }
        }

        [Fact]
        public void TheRightClickMenuActsOnTheNodeUnderTheMouse()
        {
            using (MainWindow window = new MainWindow())
            {
                window.Query();
                // Index 2 is Store, the oldest project.
                TreeNode store = window.Tree.Nodes[2];
                window.Check(store);
                // Ticking a box selects no node; the menu must still find the one clicked.
                window.Tree.SelectedNode = null;
                // Sterilizer is right-clicked while Store is checked, so this View reports the
                // mismatch and draws nothing.
                window.RightClick(window.Tree.Nodes[1]);
                window.Menu("查看(View)");
                window.RightClick(store);
                // Right-clicking Store itself matches the check, so this View draws Store even
                // though no node is selected.
                window.Menu("查看(View)");
                Assert.Equal(new[] { "The project name currently selected by right-clicking does not match the project name obtained through the check box！" }, window.Messages);
                Assert.Equal("10/12/2026 Store", window.Chart.Header.Text);
            }
        }

        [Fact]
        public void AZC01TPSProjectOpensWithThePressureCaptionAndUnit()
        {
            using (MainWindow window = new MainWindow())
            {
                window.Query();
                window.Check(window.Tree.Nodes[1]);
                // Double-clicking opens the checked project; the handler is called here with null
                // event arguments.
                window.Call("treeView1_NodeMouseDoubleClick", window.Tree, null);
                Assert.Equal(new[] { "P1-T", "P1-P", "H2-T", "H2-H" }, window.Chart.Series.Select(s => s.Title));
                // A ZC01TPS logger puts pressure on the right axis, captioned with the project's
                // unit.
                Assert.Equal("（Pressure bar）", window.Chart.Axes.Right.Title.Caption);
                Assert.Equal("bar", window.Get<Label>("label19").Text);
                // The right axis starts from pressure's lowest reading, 2.0, not from humidity's
                // 40.
                Assert.Equal(2.0, window.Chart.Axes.Right.MinYValue);
            }
        }

        [Fact]
        public void ViewNeedsOneCheckedProjectThatIsSelectedAndHasReadings()
        {
            using (MainWindow window = new MainWindow())
            {
                window.Query();
                TreeNode[] projects = window.Tree.Nodes.Cast<TreeNode>().ToArray();
                // Viewing with nothing checked gives the first "only one project" message.
                window.Tree.SelectedNode = projects[2];
                window.Menu("查看(View)");
                window.Check(projects[1]);
                window.Check(projects[2]);
                // Two checked projects give the second one.
                window.Menu("查看(View)");
                window.Check(projects[1], false);
                // With only Store checked and a Sterilizer logger selected, View reports the
                // mismatch.
                window.Tree.SelectedNode = projects[1].Nodes[0];
                window.Menu("查看(View)");
                window.Check(projects[2], false);
                // Empty has no readings, so View refuses it and leaves the chart empty with export
                // disabled.
                window.View(0);
                Assert.Equal(new[] { "You can choose only one project!", "You can choose only one project!", "The project name currently selected by right-clicking does not match the project name obtained through the check box！", "The project has not been finished!" }, window.Messages);
                Assert.Empty(window.Chart.Series);
                Assert.False(window.Get<Button>("button1").Enabled);
            }
        }

        [Fact]
        public void SetButtonsChangeTheShownRangesAndRejectEmptyOrReversedBounds()
        {
            using (MainWindow window = new MainWindow())
            {
                window.Query();
                window.View(2);
                Axes axes = window.Chart.Axes;
                window.Get<DateTimePicker>("dateRangeStart").Value = Start.AddMinutes(1);
                window.Get<DateTimePicker>("dateRangeEnd").Value = Start.AddMinutes(2);
                window.Click("dateRangeSetting_Click");
                window.Get<DateTimePicker>("dateRangeStart").Value = Start.AddMinutes(3);
                // A start after the end is refused with the reversed-range message, and the 08:01
                // to 08:02 axis set just before is kept.
                window.Click("dateRangeSetting_Click");
                Assert.Equal(Start.AddMinutes(1), DateTime.FromOADate(axes.Bottom.Minimum));
                Assert.Equal(Start.AddMinutes(2), DateTime.FromOADate(axes.Bottom.Maximum));

                Set(window, "left", "20", "22.5");
                // An empty bound gives the temperature message and reversed bounds give the
                // reversed one; the axis keeps 20 to 22.5.
                Set(window, "left", "", "22");
                Set(window, "left", "25", "21");
                Assert.Equal(new[] { 20, 22.5 }, new[] { axes.Left.Minimum, axes.Left.Maximum });

                Set(window, "right", "40", "70");
                // An empty right bound gives the pressure-range message, and reversed bounds again
                // give the reversed one.
                Set(window, "right", "40", "");
                Set(window, "right", "71", "70");
                Assert.Equal(new double[] { 40, 70 }, new[] { axes.Right.Minimum, axes.Right.Maximum });

                string reversed = "The range start should below the range end";
                // The messages come in order: the date range first, then the left axis's empty and
                // reversed bounds, then the right axis's.
                Assert.Equal(new[] { reversed, "Please enter the start value and end value of temperature range!", reversed, "Please enter the start value and end value of pressure range", reversed }, window.Messages);
            }
        }

        [Fact]
        public void UntickingAChannelInTheLegendHidesItAndTheRightAxisFollows()
        {
            using (MainWindow window = new MainWindow())
            {
                window.Query();
                window.View(1);
                // Series 1 is P1-P. Hiding it leaves only humidity on the right, so the caption,
                // the unit label and the lower bound of 40 switch to humidity's.
                window.ClickLegend(1);
                Assert.False(window.Chart.Series[1].Active);
                Assert.Equal("（Humidity %RH）", window.Chart.Axes.Right.Title.Caption);
                Assert.Equal("%RH", window.Get<Label>("label17").Text);
                Assert.Equal(40.0, window.Chart.Axes.Right.MinYValue);

                // Ticking the series again returns the right axis to pressure in bar.
                window.ClickLegend(1);
                Assert.True(window.Chart.Series[1].Active);
                Assert.Equal("（Pressure bar）", window.Chart.Axes.Right.Title.Caption);
                Assert.Equal("bar", window.Get<Label>("label17").Text);
            }
        }

        private static void Set(MainWindow window, string axis, string start, string end)
        {
            // The boxes and the handler are named by the axis prefix, for example leftRangeStart,
            // leftRangeEnd and leftRangeSetting_Click.
            window.Get<TextBox>(axis + "RangeStart").Text = start;
            window.Get<TextBox>(axis + "RangeEnd").Text = end;
            window.Click(axis + "RangeSetting_Click");
        }
    }
}

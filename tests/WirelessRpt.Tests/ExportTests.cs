/*
 * Drives the main window through its export button and reads each saved workbook back with NPOI to
 * check both sheets. The constructor rebuilds the database with three projects that list newest
 * first as Autoclave, Store and Chamber, so View(0), View(1) and View(2) open them in that order.
 * Each test instance works in its own temporary folder, which Dispose deletes. Export saves
 * through the click handler, typing the file name into the save dialog, then opens the file with
 * WorkbookFactory. WorkbookFactory picks the format from the file's content, which lets the .xls
 * test see an HSSF sheet.
 */
namespace WirelessRpt.Tests
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using NPOI.SS.UserModel;
    using Steema.TeeChart;
    using Xunit;

    public class ExportTests : IDisposable
    {
        /// <summary>
        /// The text of the box shown after a successful save; a plain export expects it as the only
        /// recorded message.
        /// </summary>
        private const string Succeeded = "Export succeed, Open now?";
        private static readonly DateTime Start = new DateTime(2026, 10, 12, 8, 0, 0);
        /// <summary>
        /// A fresh folder per instance, since xUnit builds a new instance for each test; Dispose
        /// removes it together with every file saved in it.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public ExportTests()
        {
            Directory.CreateDirectory(this.folder);
            Db.Create();
            Db.Project(1, "Store", "2026-10-12 08:00:00", 2);
            Db.Logger(1, "ZC02TS", "T1", Start, new[] { 20.5, 21.0, 22.5, 22.0 });
            Db.Logger(1, "ZC02THS", "H1", Start, new[] { 19.0, 23.0, 22.0, 22.0 }, new[] { 55, 60.5, 58, 50.5 });
            // Autoclave sets 0 temperature decimals, 1 humidity decimal and 3 pressure decimals,
            // which the .xls test sees as "120" and "2.000".
            Db.Project(2, "Autoclave", "2026-11-03 09:30:00", 2, "kPa", 0, 1, 3);
            Db.Logger(2, "ZC02TPS", "P1", Start, new double[] { 120, 122, 121 }, new[] { 2.0, 2.2, 2.1 });
            // Chamber sets 1, 3 and 4 decimals, giving "50.000" for humidity and "2.0000" for
            // pressure.
            Db.Project(3, "Chamber", "2026-09-01 08:00:00", 2, "kPa", 1, 3, 4);
            Db.Logger(3, "ZC02THS", "H3", Start, new double[] { 20, 21 }, new double[] { 50, 51 });
            Db.Logger(3, "ZC02TPS", "P3", Start, new double[] { 20, 21 }, new[] { 2.0, 2.5 });
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        [Fact]
        public void ExportWritesTheReadingsAndTheirStatistics()
        {
            using (MainWindow window = View(1))
            {
                // Collect Data holds the title in row 0, channel titles in row 1 and one row per
                // reading minute from row 2, so four readings end at row 5.
                ISheet data = this.Export(window, "Store.xlsx").GetSheet("Collect Data");
                Assert.Equal(new[] { "  Project Name：Store" }, Row(data, 0));
                Assert.Equal(new[] { "T1-T", "H1-T", "H1-H" }, Row(data, 1));
                Assert.Equal(new[] { "10/12/2026 08:00:00", "20.5", "19.0", "55.0" }, Row(data, 2));
                Assert.Equal(new[] { "10/12/2026 08:03:00", "22.0", "22.0", "50.5" }, Row(data, 5));
                Assert.Equal(5, data.LastRowNum);

                ISheet statistics = data.Workbook.GetSheet("Statistical Data");
                // The columns are minimum, its time, maximum, its time, average, maximum minus
                // minimum, maximum minus average, and average minus minimum. For T1, the readings
                // 20.5, 21.0, 22.5 and 22.0 give 20.5 at 08:00, 22.5 at 08:02, an average of 86/4
                // = 21.5, then 2.0, 1.0 and 1.0.
                Assert.Equal(new[] { "T1-T", "20.5", "10/12/2026 08:00:00", "22.5", "10/12/2026 08:02:00", "21.5", "2.0", "1.0", "1.0" }, Row(statistics, 2));
                // H1's humidity readings are 55, 60.5, 58 and 50.5, so the average is 224/4 =
                // 56.0. The last two columns are 60.5 minus 56.0 = 4.5 and 56.0 minus 50.5 = 5.5.
                Assert.Equal(new[] { "H1-H", "50.5", "10/12/2026 08:03:00", "60.5", "10/12/2026 08:01:00", "56.0", "10.0", "4.5", "5.5" }, Row(statistics, 4));
                // A kind's block starts two rows below the last channel row and the next block
                // follows four rows on. Here the temperature heading is at row 6 and its summary
                // at row 8, then the humidity heading is at row 10.
                Assert.Equal("Temperature Data Statistic", Row(statistics, 6)[0]);
                // The temperature summary spans every temperature channel. The lowest value, 19.0,
                // and the highest, 23.0, both come from H1, and the average of all eight readings
                // is 172/8 = 21.5.
                Assert.Equal(new[] { "H1", "19.0", "10/12/2026 08:00:00", "H1", "23.0", "10/12/2026 08:01:00", "21.5", "4.0" }, Row(statistics, 8));
                Assert.Equal("Humidity Data Statistic", Row(statistics, 10)[0]);
                Assert.Equal(new[] { "H1", "50.5", "10/12/2026 08:03:00", "H1", "60.5", "10/12/2026 08:01:00", "56.0", "10.0" }, Row(statistics, 12));
                // Row 12 is the last row, so Store, which has no pressure logger, gets no pressure
                // block.
                Assert.Equal(12, statistics.LastRowNum);
                Assert.Equal(new[] { Succeeded }, window.Messages);
            }
        }

        [Fact]
        public void AnXlsExportOfAPressureProjectHasThePressureBlockWithItsDecimals()
        {
            using (MainWindow window = View(0))
            {
                ISheet statistics = this.Export(window, "Autoclave.xls").GetSheet("Statistical Data");
                Assert.IsType<NPOI.HSSF.UserModel.HSSFSheet>(statistics);
                // With zero temperature decimals, the average and the spreads show as whole
                // numbers; for example, 363/3 = 121.
                Assert.Equal(new[] { "P1-T", "120", "10/12/2026 08:00:00", "122", "10/12/2026 08:01:00", "121", "2", "1", "1" }, Row(statistics, 2));
                Assert.Equal(new[] { "P1-P", "2.000", "10/12/2026 08:00:00", "2.200", "10/12/2026 08:01:00", "2.100", "0.200", "0.100", "0.100" }, Row(statistics, 3));
                // The channels end at row 3, so temperature takes rows 5 and 7 and pressure takes
                // rows 9 and 11, with no humidity block between them.
                Assert.Equal("Pressure Data Statistic", Row(statistics, 9)[0]);
                Assert.Equal(new[] { "P1", "2.000", "10/12/2026 08:00:00", "P1", "2.200", "10/12/2026 08:01:00", "2.100", "0.200" }, Row(statistics, 11));
                // Collect Data applies the same decimals to each channel's third reading.
                Assert.Equal(new[] { "10/12/2026 08:02:00", "121", "2.100" }, Row(statistics.Workbook.GetSheet("Collect Data"), 4));
            }
        }

        [Fact]
        public void HumidityWithThreeDecimalsAndPressureWithFourGetTheirStatistics()
        {
            using (MainWindow window = View(2))
            {
                ISheet statistics = this.Export(window, "Chamber.xlsx").GetSheet("Statistical Data");
                // H3-H sits at row 3 because H3's temperature channel precedes it at row 2.
                Assert.Equal(new[] { "H3-H", "50.000", "10/12/2026 08:00:00", "51.000", "10/12/2026 08:01:00", "50.500", "1.000", "0.500", "0.500" }, Row(statistics, 3));
                // The channels fill rows 2 to 5, so the temperature, humidity and pressure
                // summaries land on rows 9, 13 and 17.
                Assert.Equal(new[] { "H3", "50.000", "10/12/2026 08:00:00", "H3", "51.000", "10/12/2026 08:01:00", "50.500", "1.000" }, Row(statistics, 13));
                Assert.Equal(new[] { "P3", "2.0000", "10/12/2026 08:00:00", "P3", "2.5000", "10/12/2026 08:01:00", "2.2500", "0.5000" }, Row(statistics, 17));
            }
        }

        [Fact]
        public void TheRangeIsCheckedByTimeInACultureWhoseDateTextDoesNotSortByTime()
        {
            // The culture is set on this thread and restored in finally, so later tests on the
            // same thread keep their own culture.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                // In en-US "9/30/2026 11:59:00 PM" sorts after "10/1/2026 12:01:00 AM".
                Db.Project(4, "Night", "2025-12-15 08:00:00", 1);
                // N1's three readings run one minute apart from 23:59 across midnight into the
                // next month. Db.Logger writes their times as text in the culture just set.
                Db.Logger(4, "ZC02TS", "N1", new DateTime(2026, 9, 30, 23, 59, 0), new double[] { 5, 6, 7 });
                // Night is the earliest of the four projects, so it lists last, at index 3.
                using (MainWindow window = View(3))
                {
                    // No file name is given, so the save dialog is cancelled. An empty message
                    // list shows that the range check raised no complaint about these times.
                    window.Click("button1_Click");
                    Assert.Empty(window.Messages);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ExportCoversOnlyTheShownRangeAndTheTickedChannels()
        {
            using (MainWindow window = View(1))
            {
                // A range from 08:01 to 08:02 keeps the middle two readings, both ends included.
                window.Get<DateTimePicker>("dateRangeStart").Value = Start.AddMinutes(1);
                window.Get<DateTimePicker>("dateRangeEnd").Value = Start.AddMinutes(2);
                window.Click("dateRangeSetting_Click");
                // Legend entry 1 is H1-T; clicking it deactivates that series, and the export
                // leaves it out.
                window.ClickLegend(1);
                ISheet data = this.Export(window, "Range.xlsx").GetSheet("Collect Data");
                Assert.Equal(new[] { "T1-T", "H1-H" }, Row(data, 1));
                Assert.Equal(new[] { "10/12/2026 08:01:00", "21.0", "60.5" }, Row(data, 2));
                Assert.Equal(new[] { "10/12/2026 08:02:00", "22.5", "58.0" }, Row(data, 3));
                Assert.Equal(3, data.LastRowNum);
                // With two channels in rows 2 and 3, the temperature block takes rows 5 and 7, and
                // the humidity heading moves up to row 9.
                Assert.Equal("Humidity Data Statistic", Row(data.Workbook.GetSheet("Statistical Data"), 9)[0]);
            }
        }

        [Fact]
        public void AZoomNarrowsTheExportAndDraggingBackUndoesIt()
        {
            using (MainWindow window = View(1))
            {
                // PlotRect is a non-public TChart method, read by reflection, that gives the plot
                // area in the chart's pixel coordinates.
                Rectangle plot = (Rectangle)typeof(TChart).GetMethod("PlotRect", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window.Chart, null);
                // Dragging left to right across the middle half zooms in. On the 3-minute axis a
                // quarter of the width is 45 seconds, so the new minimum lies between 44 and 46
                // seconds and the maximum near 2:15.
                Drag(window, new Point(plot.Left + plot.Width / 4, plot.Top + 1), new Point(plot.Right - plot.Width / 4, plot.Bottom - 1));
                Assert.InRange(DateTime.FromOADate(window.Chart.Axes.Bottom.Minimum), Start.AddSeconds(44), Start.AddSeconds(46));
                ISheet data = this.Export(window, "Zoom.xlsx").GetSheet("Collect Data");
                // Only the readings at 08:01 and 08:02 fall inside the zoomed span.
                Assert.Equal(new[] { "10/12/2026 08:01:00", "10/12/2026 08:02:00" }, new[] { 2, 3 }.Select(r => Row(data, r)[0]));
                Assert.Equal(3, data.LastRowNum);

                // A drag from bottom right to top left undoes the zoom. It restores the full time
                // axis and the left maximum of 23.01 that the view set for a highest reading of
                // 23.0.
                Drag(window, new Point(plot.Right - 10, plot.Bottom - 10), new Point(plot.Left + 10, plot.Top + 10));
                Assert.Equal(Start, DateTime.FromOADate(window.Chart.Axes.Bottom.Minimum));
                Assert.Equal(23.01, window.Chart.Axes.Left.Maximum, 6);
            }
        }

        [Fact]
        public void NothingIsWrittenForAnEmptyRangeACancelledDialogOrAnotherExtension()
        {
            using (MainWindow window = View(1))
            {
                // Without a file name the dialog is cancelled, and nothing is saved or reported.
                window.Click("button1_Click");
                // A .csv name writes no file and shows no message.
                window.Click("button1_Click", Path.Combine(this.folder, "Store.csv"));
                // Moving the end back to the first reading's time leaves a range with no span. The
                // set button accepts it silently, and the export then refuses it with the single
                // message below.
                window.Get<DateTimePicker>("dateRangeEnd").Value = Start;
                window.Click("dateRangeSetting_Click");
                window.Click("button1_Click", Path.Combine(this.folder, "Store.xlsx"));
                Assert.Equal(new[] { "Wrong settings of the start time and end time！" }, window.Messages);
                // An empty folder shows that none of the three attempts left a file.
                Assert.Empty(Directory.GetFiles(this.folder));
            }
        }

        /// <summary>
        /// Lists every project, then checks and views the one at this index in the newest-first
        /// tree.
        /// </summary>
        private static MainWindow View(int project)
        {
            MainWindow window = new MainWindow();
            window.Query();
            window.View(project);
            return window;
        }

        /// <summary>
        /// Sends a press, one move and a release directly to the chart's mouse handlers, all with
        /// the left button.
        /// </summary>
        private static void Drag(MainWindow window, Point from, Point to)
        {
            window.Mouse("MouseDown", from.X, from.Y);
            window.Mouse("MouseMove", to.X, to.Y);
            window.Mouse("MouseUp", to.X, to.Y);
        }

        private static string[] Row(ISheet sheet, int row)
        {
            // Cells holds only the cells that exist in the row, so the array lists their texts in
            // order, and a missing row makes GetRow return null.
            return sheet.GetRow(row).Cells.Select(c => c.ToString()).ToArray();
        }

        private IWorkbook Export(MainWindow window, string name)
        {
            string path = Path.Combine(this.folder, name);
            // Click returns only after the handler and its dialogs finish, so the file is complete
            // when it is read here.
            window.Click("button1_Click", path);
            using (FileStream stream = File.OpenRead(path))
            {
                return WorkbookFactory.Create(stream);
            }
        }
    }
}

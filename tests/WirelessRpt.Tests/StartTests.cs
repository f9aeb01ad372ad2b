/*
 * Opens the main window on a database with no projects and checks the window title, the chart's
 * default header and axis caption, and that export starts disabled.
 */
namespace WirelessRpt.Tests
{
    using System.Windows.Forms;
    using Xunit;

    public class StartTests
    {
        [Fact]
        public void MainWindowOpensAndLoads()
        {
            Db.Create();
            using (MainWindow window = new MainWindow())
            {
                Assert.Equal("QUAVOTRA DAQ-Report", window.Form.Text);
                Assert.Equal("Project Name", window.Chart.Header.Text);
                Assert.Equal("PickTime", window.Chart.Axes.Bottom.Title.Caption);
                Assert.False(window.Get<Button>("button1").Enabled);
            }
        }
    }
}

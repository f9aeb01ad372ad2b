// Stand-in for the tools of the Steema TeeChart charting library (not served here): the chart
// draws an active cursor as a cross and moves it with the mouse while it follows the mouse.
namespace Steema.TeeChart.Tools
{
    using Steema.TeeChart.Drawing;

    public class Tool
    {
        public Tool()
        {
            this.Active = true;
        }

        public bool Active { get; set; }
    }

    public class CursorTool : Tool
    {
        public CursorTool()
        {
            this.Pen = new ChartPen();
        }

        public ChartPen Pen { get; private set; }

        public double XValue { get; set; }

        public double YValue { get; set; }

        public bool FollowMouse { get; set; }
    }

    public class Annotation : Tool
    {
    }
}

// Stand-in for the pens, brushes and fonts of the Steema TeeChart charting library (not served
// here): only the members WirelessRpt uses, holding their values for the chart to draw with.
namespace Steema.TeeChart.Drawing
{
    using System.Drawing;
    using System.Drawing.Drawing2D;

    public class ChartPen
    {
        public ChartPen()
        {
            this.Width = 1;
        }

        public int Width { get; set; }

        public DashStyle Style { get; set; }

        public DashCap DashCap { get; set; }

        internal Pen Create(Color color)
        {
            return new Pen(color, this.Width) { DashStyle = this.Style, DashCap = this.DashCap };
        }
    }

    public class ChartBrush
    {
        public ChartBrush()
        {
            this.Gradient = new Gradient();
        }

        public Color Color { get; set; }

        public Gradient Gradient { get; private set; }
    }

    public class Gradient
    {
        public bool Visible { get; set; }
    }

    public class ChartFont
    {
        public ChartFont()
        {
            this.Size = 8;
        }

        public int Size { get; set; }
    }
}

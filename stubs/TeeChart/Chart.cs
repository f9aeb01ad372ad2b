// Stand-in for the chart model of the Steema TeeChart charting library (not served here): the
// series, axes and tools of a chart, with each axis's extents computed from its series' data.
namespace Steema.TeeChart
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows.Forms;
    using Steema.TeeChart.Drawing;
    using Steema.TeeChart.Styles;
    using Steema.TeeChart.Tools;

    public enum AxisLabelStyle
    {
        Auto
    }

    public enum LegendAlignments
    {
        Bottom
    }

    public class Chart
    {
        private readonly Control control;

        internal Chart(Control control)
        {
            this.control = control;
            this.Series = new ChartCollection<Series>(this);
            this.Tools = new ChartCollection<Tool>(this);
            this.Axes = new Axes(this);
        }

        public ChartCollection<Series> Series { get; private set; }

        public ChartCollection<Tool> Tools { get; private set; }

        public Axes Axes { get; private set; }

        internal void Invalidate()
        {
            this.control.Invalidate();
        }
    }

    /// <summary>
    /// A list that holds each item once and repaints the chart when it changes.
    /// </summary>
    public class ChartCollection<T> : Collection<T>
    {
        private readonly Chart chart;

        internal ChartCollection(Chart chart)
        {
            this.chart = chart;
        }

        protected override void InsertItem(int index, T item)
        {
            if (!this.Contains(item))
            {
                base.InsertItem(index, item);
                this.chart.Invalidate();
            }
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            this.chart.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            this.chart.Invalidate();
        }
    }

    /// <summary>
    /// Only Left, Right and Bottom exist in this stub, unlike TeeChart's Axes, which also has Top
    /// and Depth axes.
    /// </summary>
    public class Axes
    {
        internal Axes(Chart chart)
        {
            this.Left = new Axis(chart, false);
            this.Right = new Axis(chart, false);
            this.Bottom = new Axis(chart, true);
        }

        public Axis Left { get; private set; }

        public Axis Right { get; private set; }

        public Axis Bottom { get; private set; }
    }

    public class Axis
    {
        private readonly Chart chart;
        private readonly bool horizontal;
        private bool fixedRange;
        private double minimum;
        private double maximum;
        private double[] rangeBeforeZoom;

        internal Axis(Chart chart, bool horizontal)
        {
            this.chart = chart;
            this.horizontal = horizontal;
            this.Labels = new AxisLabels();
            this.Title = new AxisTitle();
        }

        public double Increment { get; set; }

        public AxisLabels Labels { get; private set; }

        public AxisTitle Title { get; private set; }

        public double MinXValue
        {
            get { return this.Extent(true, false); }
        }

        public double MaxXValue
        {
            get { return this.Extent(true, true); }
        }

        public double MinYValue
        {
            get { return this.Extent(false, false); }
        }

        public double MaxYValue
        {
            get { return this.Extent(false, true); }
        }

        /// <summary>
        /// The start of the range shown: the one set, else the data's.
        /// </summary>
        public double Minimum
        {
            // Minimum and Maximum only have getters in this stub, unlike TeeChart's Axis, where
            // they can be set directly as well as through SetMinMax.
            get { return this.fixedRange ? this.minimum : this.Extent(this.horizontal, false); }
        }

        public double Maximum
        {
            get { return this.fixedRange ? this.maximum : this.Extent(this.horizontal, true); }
        }

        internal bool IsUsed
        {
            get
            {
                foreach (Series series in this.chart.Series)
                {
                    if (this.Holds(series))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        private double Span
        {
            get { return this.Maximum > this.Minimum ? this.Maximum - this.Minimum : 1.0; }
        }

        public void SetMinMax(double min, double max)
        {
            this.rangeBeforeZoom = null;
            this.fixedRange = true;
            this.minimum = min;
            this.maximum = max;
            this.chart.Invalidate();
        }

        public void SetMinMax(DateTime min, DateTime max)
        {
            this.SetMinMax(min.ToOADate(), max.ToOADate());
        }

        internal void Zoom(double from, double to)
        {
            if (this.rangeBeforeZoom == null)
            {
                this.rangeBeforeZoom = new double[] { this.fixedRange ? 1 : 0, this.minimum, this.maximum };
            }
            this.fixedRange = true;
            this.minimum = Math.Min(from, to);
            this.maximum = Math.Max(from, to);
        }

        internal void UndoZoom()
        {
            if (this.rangeBeforeZoom != null)
            {
                this.fixedRange = this.rangeBeforeZoom[0] != 0;
                this.minimum = this.rangeBeforeZoom[1];
                this.maximum = this.rangeBeforeZoom[2];
                this.rangeBeforeZoom = null;
            }
        }

        /// <summary>
        /// Maps values to pixels in the plot for the range shown now, computed once.
        /// </summary>
        internal Func<double, float> ToPixel(System.Drawing.Rectangle plot)
        {
            double min = this.Minimum;
            double span = this.Span;
            if (this.horizontal)
            {
                return value => plot.Left + (float)((value - min) / span * plot.Width);
            }
            return value => plot.Bottom - (float)((value - min) / span * plot.Height);
        }

        internal double ToValue(int pixel, System.Drawing.Rectangle plot)
        {
            double share = this.horizontal ? (pixel - plot.Left) / (double)plot.Width : (plot.Bottom - pixel) / (double)plot.Height;
            return this.Minimum + share * this.Span;
        }

        /// <summary>
        /// A series is on the bottom axis, and on the right axis when that is its custom vertical
        /// axis, else on the left one.
        /// </summary>
        internal bool Holds(Series series)
        {
            return this.horizontal || (series.CustomVertAxis ?? this.chart.Axes.Left) == this;
        }

        /// <summary>
        /// The lowest or highest X or Y value of the active series on this axis; 0 with no data.
        /// </summary>
        private double Extent(bool x, bool max)
        {
            double result = double.NaN;
            foreach (Series series in this.chart.Series)
            {
                if (!series.Active || !this.Holds(series))
                {
                    continue;
                }
                foreach (double value in x ? series.X : series.Y)
                {
                    if (double.IsNaN(result) || (max ? value > result : value < result))
                    {
                        result = value;
                    }
                }
            }
            return double.IsNaN(result) ? 0.0 : result;
        }
    }

    public class AxisLabels
    {
        public string DateTimeFormat { get; set; }

        public bool MultiLine { get; set; }

        public int Angle { get; set; }

        public AxisLabelStyle Style { get; set; }
    }

    public class AxisTitle
    {
        public string Caption { get; set; }
    }

    public class Header
    {
        public Header()
        {
            this.Font = new ChartFont();
        }

        public string Text { get; set; }

        public ChartFont Font { get; private set; }
    }

    public class Legend
    {
        public Legend()
        {
            this.Visible = true;
        }

        public bool Visible { get; set; }

        public bool ColumnWidthAuto { get; set; }

        public LegendAlignments Alignment { get; set; }

        public bool CheckBoxes { get; set; }

        public bool FontSeriesColor { get; set; }
    }

    public class Aspect
    {
        public bool View3D { get; set; }

        public double ZOffset { get; set; }
    }

    public class Panel
    {
        public Panel()
        {
            this.Brush = new ChartBrush();
        }

        public ChartBrush Brush { get; private set; }
    }

    public class Walls
    {
        public bool Visible { get; set; }
    }
}

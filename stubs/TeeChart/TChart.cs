// Stand-in for the TChart control of the Steema TeeChart charting library (not served here): it
// draws the header, axes, series lines, cursors and legend simply, toggles series from the
// legend's check boxes and zooms by dragging a rectangle.
namespace Steema.TeeChart
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Steema.TeeChart.Styles;
    using Steema.TeeChart.Tools;

    public class TChart : Control
    {
        private const int AxisMargin = 80;
        private const int LegendRowHeight = 18;
        private Point dragStart;
        private Point dragEnd;
        private bool dragging;

        public TChart()
        {
            this.Chart = new Chart(this);
            this.Header = new Header();
            this.Legend = new Legend();
            this.Aspect = new Aspect();
            this.Panel = new Panel();
            this.Walls = new Walls();
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public event MouseEventHandler ClickLegend;

        public event EventHandler Zoomed;

        public event EventHandler UndoneZoom;

        public Chart Chart { get; private set; }

        public ChartCollection<Series> Series
        {
            get { return this.Chart.Series; }
        }

        public ChartCollection<Tool> Tools
        {
            get { return this.Chart.Tools; }
        }

        public Axes Axes
        {
            get { return this.Chart.Axes; }
        }

        public Header Header { get; private set; }

        public Legend Legend { get; private set; }

        public Aspect Aspect { get; private set; }

        public Panel Panel { get; private set; }

        public Walls Walls { get; private set; }

        /// <summary>
        /// One box per series, in rows along the bottom of the chart; none while the legend is
        /// hidden.
        /// </summary>
        internal List<Rectangle> LegendItems()
        {
            // The legend is always laid out along the bottom in this stub, and Legend.Alignment is
            // ignored; TeeChart places the legend on the side that Alignment names.
            List<Rectangle> items = new List<Rectangle>();
            if (!this.Legend.Visible)
            {
                return items;
            }
            int x = 10;
            int row = 0;
            foreach (Series series in this.Series)
            {
                int width = TextRenderer.MeasureText(series.Title ?? "", this.Font).Width + 40;
                if (x > 10 && x + width > this.Width - 10)
                {
                    x = 10;
                    row++;
                }
                items.Add(new Rectangle(x, row * LegendRowHeight, width, LegendRowHeight));
                x += width;
            }
            int top = this.Height - 4 - (row + 1) * LegendRowHeight;
            for (int i = 0; i < items.Count; i++)
            {
                items[i] = new Rectangle(items[i].X, items[i].Y + top, items[i].Width, items[i].Height);
            }
            return items;
        }

        internal Rectangle PlotRect()
        {
            List<Rectangle> legend = this.LegendItems();
            int top = this.Header.Font.Size * 2 + 10;
            int bottom = (legend.Count > 0 ? this.Height - legend[0].Top : 0) + 2 * this.Font.Height + 12;
            int right = this.Axes.Right.IsUsed ? AxisMargin : 60;
            return new Rectangle(AxisMargin, top, Math.Max(1, this.Width - AxisMargin - right), Math.Max(1, this.Height - top - bottom));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Aspect.View3D, ZOffset, Walls, the Panel brush and axis label Angle, MultiLine and
            // Style are stored in this stub but never drawn; TeeChart renders them.
            Graphics g = e.Graphics;
            Rectangle plot = this.PlotRect();
            StringFormat centered = new StringFormat { Alignment = StringAlignment.Center };
            using (Font headerFont = new Font(this.Font.FontFamily, this.Header.Font.Size))
            {
                g.DrawString(this.Header.Text, headerFont, Brushes.Black, new RectangleF(0, 5, this.Width, headerFont.Height), centered);
            }
            g.DrawRectangle(Pens.Black, plot);
            this.DrawAxis(g, this.Axes.Left, plot, plot.Left, -1);
            if (this.Axes.Right.IsUsed)
            {
                this.DrawAxis(g, this.Axes.Right, plot, plot.Right, 1);
            }
            Axis bottom = this.Axes.Bottom;
            Func<double, float> bottomX = bottom.ToPixel(plot);
            // In this stub bottom labels come roughly every 150 pixels and Increment is ignored,
            // unlike TeeChart, which spaces labels by Axis.Increment when it is set.
            int labelCount = Math.Max(1, plot.Width / 150);
            for (int i = 0; i <= labelCount; i++)
            {
                double value = bottom.Minimum + (bottom.Maximum - bottom.Minimum) * i / labelCount;
                string text = DateTime.FromOADate(value).ToString(bottom.Labels.DateTimeFormat);
                g.DrawString(text, this.Font, Brushes.Black, bottomX(value), plot.Bottom + 4, centered);
            }
            g.DrawString(bottom.Title.Caption, this.Font, Brushes.Black, plot.Left + plot.Width / 2, plot.Bottom + this.Font.Height + 8, centered);

            g.SetClip(plot);
            foreach (Series series in this.Series)
            {
                if (series.Active && series.X.Count > 1)
                {
                    Func<double, float> toY = (series.CustomVertAxis ?? this.Axes.Left).ToPixel(plot);
                    PointF[] points = new PointF[series.X.Count];
                    for (int i = 0; i < points.Length; i++)
                    {
                        points[i] = new PointF(bottomX(series.X[i]), toY(series.Y[i]));
                    }
                    Line line = series as Line;
                    using (Pen pen = line != null ? line.LinePen.Create(series.Color) : new Pen(series.Color))
                    {
                        g.DrawLines(pen, points);
                    }
                }
            }
            Func<double, float> leftY = this.Axes.Left.ToPixel(plot);
            foreach (Tool tool in this.Tools)
            {
                CursorTool cursor = tool as CursorTool;
                PointF at = cursor == null ? PointF.Empty : new PointF(bottomX(cursor.XValue), leftY(cursor.YValue));
                if (cursor != null && cursor.Active && ((RectangleF)plot).Contains(at))
                {
                    using (Pen pen = cursor.Pen.Create(Color.Black))
                    {
                        g.DrawLine(pen, at.X, plot.Top, at.X, plot.Bottom);
                        g.DrawLine(pen, plot.Left, at.Y, plot.Right, at.Y);
                    }
                }
            }
            if (this.dragging)
            {
                using (Pen pen = new Pen(Color.Gray) { DashStyle = DashStyle.Dot })
                {
                    g.DrawRectangle(pen, Math.Min(this.dragStart.X, this.dragEnd.X), Math.Min(this.dragStart.Y, this.dragEnd.Y), Math.Abs(this.dragEnd.X - this.dragStart.X), Math.Abs(this.dragEnd.Y - this.dragStart.Y));
                }
            }
            g.ResetClip();

            List<Rectangle> items = this.LegendItems();
            for (int i = 0; i < items.Count; i++)
            {
                Series series = this.Series[i];
                Rectangle box = new Rectangle(items[i].X, items[i].Y + 3, 12, 12);
                if (this.Legend.CheckBoxes)
                {
                    ControlPaint.DrawCheckBox(g, box, series.Active ? ButtonState.Checked : ButtonState.Normal);
                }
                using (Pen pen = new Pen(series.Color, 2))
                {
                    g.DrawLine(pen, box.Right + 4, box.Top + 6, box.Right + 20, box.Top + 6);
                }
                using (Brush brush = new SolidBrush(this.Legend.FontSeriesColor ? series.Color : Color.Black))
                {
                    g.DrawString(series.Title, this.Font, brush, box.Right + 24, items[i].Y + 2);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            List<Rectangle> items = this.LegendItems();
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].Contains(e.Location))
                {
                    if (this.Legend.CheckBoxes)
                    {
                        this.Series[i].Active = !this.Series[i].Active;
                        this.Invalidate();
                    }
                    if (this.ClickLegend != null)
                    {
                        this.ClickLegend(this, e);
                    }
                    return;
                }
            }
            if (e.Button == MouseButtons.Left && this.PlotRect().Contains(e.Location))
            {
                this.dragging = true;
                this.dragStart = e.Location;
                this.dragEnd = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Rectangle plot = this.PlotRect();
            foreach (Tool tool in this.Tools)
            {
                CursorTool cursor = tool as CursorTool;
                if (cursor != null && cursor.Active && cursor.FollowMouse && plot.Contains(e.Location))
                {
                    cursor.XValue = this.Axes.Bottom.ToValue(e.X, plot);
                    cursor.YValue = this.Axes.Left.ToValue(e.Y, plot);
                    this.Invalidate();
                }
            }
            if (this.dragging)
            {
                this.dragEnd = e.Location;
                this.Invalidate();
            }
        }

        /// <summary>
        /// A drag from upper left to lower right zooms every axis to the rectangle; a drag the
        /// other way restores the ranges shown before the zoom.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!this.dragging)
            {
                return;
            }
            this.dragging = false;
            this.Invalidate();
            int dx = e.X - this.dragStart.X;
            int dy = e.Y - this.dragStart.Y;
            if (Math.Abs(dx) < 4 && Math.Abs(dy) < 4)
            {
                return;
            }
            Axis[] vertical = new Axis[] { this.Axes.Left, this.Axes.Right };
            if (dx > 0 && dy > 0)
            {
                Rectangle plot = this.PlotRect();
                this.Axes.Bottom.Zoom(this.Axes.Bottom.ToValue(this.dragStart.X, plot), this.Axes.Bottom.ToValue(e.X, plot));
                foreach (Axis axis in vertical)
                {
                    axis.Zoom(axis.ToValue(this.dragStart.Y, plot), axis.ToValue(e.Y, plot));
                }
                if (this.Zoomed != null)
                {
                    this.Zoomed(this, EventArgs.Empty);
                }
            }
            else
            {
                this.Axes.Bottom.UndoZoom();
                foreach (Axis axis in vertical)
                {
                    axis.UndoZoom();
                }
                if (this.UndoneZoom != null)
                {
                    this.UndoneZoom(this, EventArgs.Empty);
                }
            }
        }

        private void DrawAxis(Graphics g, Axis axis, Rectangle plot, int x, int side)
        {
            Func<double, float> toY = axis.ToPixel(plot);
            StringFormat format = new StringFormat { Alignment = side < 0 ? StringAlignment.Far : StringAlignment.Near, LineAlignment = StringAlignment.Center };
            // This stub always draws six evenly spaced vertical labels and ignores Increment,
            // unlike TeeChart.
            for (int i = 0; i <= 5; i++)
            {
                double value = axis.Minimum + (axis.Maximum - axis.Minimum) * i / 5;
                g.DrawString(value.ToString("0.##"), this.Font, Brushes.Black, x + side * 4, toY(value), format);
            }
            GraphicsState state = g.Save();
            g.TranslateTransform(side < 0 ? 4 : this.Width - 4, plot.Top + plot.Height / 2);
            g.RotateTransform(side < 0 ? -90 : 90);
            g.DrawString(axis.Title.Caption, this.Font, Brushes.Black, 0, 0, new StringFormat { Alignment = StringAlignment.Center });
            g.Restore(state);
        }
    }
}

// Stand-in for the series of the Steema TeeChart charting library (not served here): a series
// reads its points from a bound DataTable, the X member as a date and the Y member as a number.
namespace Steema.TeeChart.Styles
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using Steema.TeeChart.Drawing;

    public class ValueList
    {
        /// <summary>
        /// In this stub ValueList holds only DataMember, unlike TeeChart's ValueList, which also
        /// holds the values themselves and settings such as DateTime and Order.
        /// </summary>
        public string DataMember { get; set; }
    }

    public class Series
    {
        private object loadedSource;
        private string loadedX;
        private string loadedY;
        private List<double> xs = new List<double>();
        private List<double> ys = new List<double>();

        public Series()
        {
            this.Active = true;
            this.XValues = new ValueList();
            this.YValues = new ValueList();
        }

        public string Title { get; set; }

        public Color Color { get; set; }

        public bool Active { get; set; }

        public object DataSource { get; set; }

        public ValueList XValues { get; private set; }

        public ValueList YValues { get; private set; }

        public string LabelMember { get; set; }

        public Axis CustomVertAxis { get; set; }

        /// <summary>
        /// The X values as OLE Automation dates, loaded again whenever the binding has changed.
        /// </summary>
        internal List<double> X
        {
            get { this.Load(); return this.xs; }
        }

        internal List<double> Y
        {
            get { this.Load(); return this.ys; }
        }

        private void Load()
        {
            if (this.loadedSource == this.DataSource && this.loadedX == this.XValues.DataMember && this.loadedY == this.YValues.DataMember)
            {
                return;
            }
            this.loadedSource = this.DataSource;
            this.loadedX = this.XValues.DataMember;
            this.loadedY = this.YValues.DataMember;
            this.xs.Clear();
            this.ys.Clear();
            DataTable table = this.DataSource as DataTable;
            if (table == null || this.loadedX == null || this.loadedY == null)
            {
                return;
            }
            foreach (DataRow row in table.Rows)
            {
                object y = row[this.loadedY];
                if (y == DBNull.Value || y.ToString().Length == 0)
                {
                    continue;
                }
                this.xs.Add(Convert.ToDateTime(row[this.loadedX]).ToOADate());
                this.ys.Add(Convert.ToDouble(y));
            }
        }
    }

    public class Line : Series
    {
        public Line()
        {
            this.LinePen = new ChartPen();
        }

        public Line(Chart chart)
            : this()
        {
            chart.Series.Add(this);
        }

        public ChartPen LinePen { get; private set; }
    }
}

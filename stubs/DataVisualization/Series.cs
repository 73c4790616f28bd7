// Stand-in for System.Windows.Forms.DataVisualization.Charting.Series, DataPoint and
// DataPointCollection (framework assembly System.Windows.Forms.DataVisualization): a series keeps
// its points for the stand-in Chart to draw as columns or a line. Only the members
// frmSensorSettings and frmScan use.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Named set of points drawn in a chart area and listed in a legend.
    /// </summary>
    public class Series : ChartNamedElement
    {
        bool _Enabled = true;

        public Series()
        {
            Points = new DataPointCollection(this);
        }

        public Series(string name) : this()
        {
            Name = name;
        }

        public DataPointCollection Points { get; private set; }
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        public Color Color { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;
        public int BorderWidth { get; set; } = 1;
        public Color BackSecondaryColor { get; set; } = Color.Empty;
        public GradientStyle BackGradientStyle { get; set; }
        public int ShadowOffset { get; set; }

        public bool Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; Invalidate(); }
        }
    }

    /// <summary>
    /// Points of a series; changes redraw the chart.
    /// </summary>
    public class DataPointCollection : Collection<DataPoint>
    {
        readonly Series Owner;

        internal DataPointCollection(Series owner)
        {
            Owner = owner;
        }

        /// <summary>
        /// Adds a point and returns its index.
        /// </summary>
        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
            return Count - 1;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            item.Series = Owner;
            base.InsertItem(index, item);
            Owner.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Owner.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Owner.Invalidate();
        }
    }

    /// <summary>
    /// One x value and its y value, with an optional label (fixed text, or the value in LabelFormat).
    /// </summary>
    public class DataPoint
    {
        internal Series Series;

        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new double[] { yValue };
        }

        public double XValue { get; set; }
        public double[] YValues { get; private set; }
        public string Label { get; set; } = "";
        public bool IsValueShownAsLabel { get; set; }
        public string LabelFormat { get; set; } = "";

        public void SetValueY(double yValue)
        {
            YValues[0] = yValue;
            if (Series != null)
            {
                Series.Invalidate();
            }
        }
    }

    public enum SeriesChartType
    {
        Line,
        Column
    }

    public enum GradientStyle
    {
        None,
        VerticalCenter
    }
}

// Stand-in for System.Windows.Forms.DataVisualization.Charting.ChartArea, ElementPosition, Axis
// and CustomLabel (framework assembly System.Windows.Forms.DataVisualization), kept for the
// stand-in Chart to draw. Only the members frmSensorSettings and frmScan use.
using System.Collections.ObjectModel;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Plot area with its x and y axes.
    /// </summary>
    public class ChartArea : ChartNamedElement
    {
        public ChartArea()
        {
            Position = new ElementPosition();
            AxisX = new Axis();
            AxisY = new Axis();
        }

        public ElementPosition Position { get; private set; }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public int ShadowOffset { get; set; }
    }

    /// <summary>
    /// Place of an element in percent of the chart; Auto leaves it to the chart.
    /// </summary>
    public class ElementPosition
    {
        public bool Auto { get; set; } = true;
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    /// <summary>
    /// Axis title, limits (NaN: from the data) and labels placed over a range of values.
    /// </summary>
    public class Axis
    {
        public string Title { get; set; } = "";
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public Collection<CustomLabel> CustomLabels { get; } = new Collection<CustomLabel>();
    }

    public class CustomLabel
    {
        public double FromPosition { get; set; }
        public double ToPosition { get; set; }
        public string Text { get; set; } = "";
    }
}

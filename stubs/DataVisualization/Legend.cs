// Stand-in for System.Windows.Forms.DataVisualization.Charting.Legend (framework assembly
// System.Windows.Forms.DataVisualization): the stand-in Chart lists the series names in it.
// Only the members frmSensorSettings and frmScan use.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Legend : ChartNamedElement
    {
        public Color BackColor { get; set; } = Color.White;
        public ElementPosition Position { get; } = new ElementPosition();
    }
}

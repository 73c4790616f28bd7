using System.Drawing;

namespace MultiScanView
{
    public static class GenTypes
    {
        /// <summary>
        /// Colour of a reading: green within its limits, else the red of the fault lamps.
        /// </summary>
        public static Color WithinRange_Green(float value, float min, float max)
        {
            return (value >= min && value <= max) ? Color.LimeGreen : Color.Red;
        }
    }
}

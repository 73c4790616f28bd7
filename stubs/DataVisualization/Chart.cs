// Stand-in for System.Windows.Forms.DataVisualization.Charting.Chart and its element collections
// (framework assembly System.Windows.Forms.DataVisualization). Mono's Chart throws
// NotImplementedException on ChartAreas.Add and no package serves the control for net48, so this
// plain control keeps the chart areas, legends and series it is given and draws them simply.
// Only the members frmSensorSettings and frmScan use.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Chart control: areas with axes, legends and series of points.
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        static readonly Color[] Palette = { Color.SteelBlue, Color.DarkOrange, Color.ForestGreen, Color.Firebrick, Color.MediumPurple, Color.Goldenrod };
        bool Initialising;

        public Chart()
        {
            ChartAreas = new ChartNamedElementCollection<ChartArea>(this);
            Legends = new ChartNamedElementCollection<Legend>(this);
            Series = new ChartNamedElementCollection<Series>(this);
            BorderSkin = new BorderSkin();
            BackColor = Color.White;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; private set; }
        public ChartNamedElementCollection<Legend> Legends { get; private set; }
        public ChartNamedElementCollection<Series> Series { get; private set; }
        public BorderSkin BorderSkin { get; private set; }

        public void BeginInit()
        {
            Initialising = true;
        }

        public void EndInit()
        {
            Initialising = false;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Initialising || Width < 20 || Height < 20)
            {
                return;
            }
            foreach (ChartArea area in ChartAreas)
            {
                DrawArea(e.Graphics, area);
            }
            foreach (Legend legend in Legends)
            {
                DrawLegend(e.Graphics, legend);
            }
            if (BorderSkin.SkinStyle == BorderSkinStyle.Sunken)
            {
                // A sunken skin is drawn here as a plain 3D border around the client rectangle,
                // not as the real Chart's shaded skin frame.
                ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Sunken);
            }
        }

        // Position is in percent of the chart; an automatic position takes the given default.
        RectangleF ToPixels(ElementPosition position, RectangleF whenAuto)
        {
            if (position.Auto)
            {
                return whenAuto;
            }
            return new RectangleF(position.X * Width / 100f, position.Y * Height / 100f, position.Width * Width / 100f, position.Height * Height / 100f);
        }

        Color SeriesColour(Series s)
        {
            // When a series has no colour set, the stub picks one of these six fixed colours by
            // the series' index in the collection. The real Chart takes series colours from its
            // Palette property.
            return s.Color.IsEmpty ? Palette[Series.IndexOf(s) % Palette.Length] : s.Color;
        }

        void DrawArea(Graphics g, ChartArea area)
        {
            List<Series> shown = Series.Where(s => s.Enabled && (s.ChartArea == area.Name || ChartAreas.Count == 1)).ToList();
            RectangleF outer = ToPixels(area.Position, new RectangleF(4, 4, Width - 8, Height - 8));
            // The plot area is set in from the outer rectangle by fixed pixel margins, wider where
            // an axis has a title. The real Chart instead lays out its axes by measuring their
            // labels.
            RectangleF plot = RectangleF.FromLTRB(outer.Left + (area.AxisY.Title.Length > 0 ? 62 : 46), outer.Top + 8, outer.Right - 8, outer.Bottom - (area.AxisX.Title.Length > 0 ? 38 : 22));
            if (plot.Width < 10 || plot.Height < 10)
            {
                return;
            }

            // Ranges: the axis limits where set, else the data (with the y axis from zero).
            List<DataPoint> points = shown.SelectMany(s => s.Points).ToList();
            double xMin = points.Count > 0 ? points.Min(p => p.XValue) - 0.5 : 0;
            double xMax = points.Count > 0 ? points.Max(p => p.XValue) + 0.5 : 1;
            double yMin = Math.Min(0, points.Count > 0 ? points.Min(p => p.YValues[0]) : 0);
            double yMax = points.Count > 0 ? points.Max(p => p.YValues[0]) : 1;
            if (!double.IsNaN(area.AxisX.Minimum)) { xMin = area.AxisX.Minimum; }
            if (!double.IsNaN(area.AxisX.Maximum)) { xMax = area.AxisX.Maximum; }
            if (!double.IsNaN(area.AxisY.Minimum)) { yMin = area.AxisY.Minimum; }
            if (!double.IsNaN(area.AxisY.Maximum)) { yMax = area.AxisY.Maximum; }
            if (xMax <= xMin) { xMax = xMin + 1; }
            if (yMax <= yMin) { yMax = yMin + 1; }
            Func<double, float> px = x => plot.Left + (float)((x - xMin) / (xMax - xMin) * plot.Width);
            Func<double, float> py = y => plot.Bottom - (float)((y - yMin) / (yMax - yMin) * plot.Height);

            using (Pen gridPen = new Pen(Color.Gainsboro))
            using (Brush text = new SolidBrush(ForeColor))
            {
                StringFormat centre = new StringFormat { Alignment = StringAlignment.Center };
                // The y axis always gets five equal intervals, so six gridlines and labels,
                // between yMin and yMax. The real Chart chooses its axis intervals automatically.
                for (int i = 0; i <= 5; i++)
                {
                    double y = yMin + (yMax - yMin) * i / 5;
                    g.DrawLine(gridPen, plot.Left, py(y), plot.Right, py(y));
                    string label = y.ToString("G4", CultureInfo.CurrentCulture);
                    SizeF size = g.MeasureString(label, Font);
                    g.DrawString(label, Font, text, plot.Left - size.Width - 2, py(y) - size.Height / 2);
                }
                if (area.AxisX.CustomLabels.Count > 0)
                {
                    foreach (CustomLabel label in area.AxisX.CustomLabels)
                    {
                        g.DrawString(label.Text, Font, text, px((label.FromPosition + label.ToPosition) / 2), plot.Bottom + 3, centre);
                    }
                }
                else
                {
                    for (int i = 0; i <= 5; i++)
                    {
                        double x = xMin + (xMax - xMin) * i / 5;
                        g.DrawString(x.ToString("G4", CultureInfo.CurrentCulture), Font, text, px(x), plot.Bottom + 3, centre);
                    }
                }
                g.DrawString(area.AxisX.Title, Font, text, plot.Left + plot.Width / 2, plot.Bottom + 20, centre);
                if (area.AxisY.Title.Length > 0)
                {
                    g.TranslateTransform(outer.Left + 2, plot.Top + plot.Height / 2);
                    g.RotateTransform(-90);
                    g.DrawString(area.AxisY.Title, Font, text, 0, 0, centre);
                    g.ResetTransform();
                }
                g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
                g.DrawLine(Pens.Black, plot.Left, plot.Bottom, plot.Right, plot.Bottom);

                // Columns of the column series stand side by side within one x unit.
                List<Series> columns = shown.Where(s => s.ChartType == SeriesChartType.Column).ToList();
                float unit = px(xMin + 1) - px(xMin);
                float barWidth = columns.Count > 0 ? unit * 0.8f / columns.Count : 0;
                g.SetClip(RectangleF.Inflate(plot, 0, 16));
                foreach (Series s in shown)
                {
                    // Only colour, border colour and border width decide how a series is drawn
                    // here. The gradient, secondary colour and shadow properties a series holds
                    // are ignored, whereas the real Chart renders them.
                    using (Brush fill = new SolidBrush(SeriesColour(s)))
                    using (Pen line = new Pen(s.ChartType == SeriesChartType.Column ? (s.BorderColor.IsEmpty ? SeriesColour(s) : s.BorderColor) : SeriesColour(s), s.BorderWidth))
                    {
                        if (s.ChartType == SeriesChartType.Line && s.Points.Count > 1)
                        {
                            g.DrawLines(line, s.Points.Select(p => new PointF(px(p.XValue), py(p.YValues[0]))).ToArray());
                        }
                        foreach (DataPoint p in s.Points)
                        {
                            float x = px(p.XValue);
                            float y = py(p.YValues[0]);
                            if (s.ChartType == SeriesChartType.Column)
                            {
                                float left = x - unit * 0.4f + barWidth * columns.IndexOf(s);
                                float top = Math.Min(y, py(Math.Max(yMin, 0)));
                                float height = Math.Abs(py(Math.Max(yMin, 0)) - y);
                                g.FillRectangle(fill, left, top, barWidth, height);
                                g.DrawRectangle(line, left, top, barWidth, height);
                                x = left + barWidth / 2;
                            }
                            string label = p.Label.Length > 0 ? p.Label : p.IsValueShownAsLabel ? p.YValues[0].ToString(p.LabelFormat, CultureInfo.CurrentCulture) : "";
                            if (label.Length > 0)
                            {
                                g.DrawString(label, Font, text, x, y - Font.Height - 1, centre);
                            }
                        }
                    }
                }
                g.ResetClip();
            }
        }

        void DrawLegend(Graphics g, Legend legend)
        {
            List<Series> listed = Series.Where(s => s.Enabled && (s.Legend == legend.Name || Legends.Count == 1)).ToList();
            if (listed.Count == 0)
            {
                return;
            }
            float rowHeight = Font.Height + 2;
            float width = listed.Max(s => g.MeasureString(s.Name, Font).Width) + 22;
            RectangleF box = ToPixels(legend.Position, new RectangleF(Width - width - 8, 8, width, rowHeight * listed.Count + 4));
            using (Brush back = new SolidBrush(legend.BackColor))
            using (Brush text = new SolidBrush(ForeColor))
            {
                g.FillRectangle(back, box);
                for (int i = 0; i < listed.Count; i++)
                {
                    float y = box.Top + 2 + i * rowHeight;
                    using (Brush swatch = new SolidBrush(SeriesColour(listed[i])))
                    {
                        g.FillRectangle(swatch, box.Left + 4, y + 3, 12, rowHeight - 6);
                    }
                    g.DrawString(listed[i].Name, Font, text, box.Left + 20, y);
                }
            }
        }
    }

    /// <summary>
    /// Base of the named chart elements (areas, legends, series).
    /// </summary>
    public abstract class ChartNamedElement
    {
        string _Name = "";
        internal Chart Chart;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; Invalidate(); }
        }

        internal void Invalidate()
        {
            if (Chart != null)
            {
                Chart.Invalidate();
            }
        }
    }

    /// <summary>
    /// Elements of a chart, found by position or by name.
    /// </summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        readonly Chart Owner;

        internal ChartNamedElementCollection(Chart owner)
        {
            Owner = owner;
        }

        public T this[string name]
        {
            get
            {
                foreach (T element in this)
                {
                    if (element.Name == name)
                    {
                        return element;
                    }
                }
                throw new ArgumentException("No chart element named '" + name + "'.", "name");
            }
        }

        protected override void InsertItem(int index, T item)
        {
            item.Chart = Owner;
            base.InsertItem(index, item);
            Owner.Invalidate();
        }

        protected override void SetItem(int index, T item)
        {
            item.Chart = Owner;
            base.SetItem(index, item);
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
    /// Frame drawn around the chart.
    /// </summary>
    public class BorderSkin
    {
        public BorderSkinStyle SkinStyle { get; set; }
    }

    public enum BorderSkinStyle
    {
        None,
        Sunken
    }
}

/*
 * A Panel that draws its own border in BorderColor on every paint. The default colour is
 * transparent, so no border shows until one is set.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MultiScanView
{
    public class custPanel : Panel
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        public custPanel()
        {
            // UserPaint makes the control paint itself, so the OnPaint override below draws the
            // border.
            SetStyle(ControlStyles.UserPaint, true);
        }

        //! (+) Used to clearly define borders for non-interactive panels.
        Color colorBorder = Color.Transparent;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Draws around the panel's edges; a 2-pixel pen centred on the edge is half clipped.
            using (SolidBrush brush = new SolidBrush(this.colorBorder))
            using (Pen pen = new Pen(brush, 2))
                e.Graphics.DrawRectangle(pen, this.ClientRectangle);
        }
        public Color BorderColor
        {
            get { return this.colorBorder; }
            // Invalidate asks for a repaint so the new colour appears without waiting for another
            // redraw.
            set { this.colorBorder = value; this.Invalidate(); }
        }
    }
}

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
            // UserPaint makes the control draw itself so OnPaint runs and the border is drawn on
            // every repaint.
            SetStyle(ControlStyles.UserPaint, true);
        }

        //! (+) Used to clearly define borders for non-interactive panels.
        Color colorBorder = Color.Transparent;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Draws around the clip rectangle, so a partial repaint frames only the invalidated
            // area; a 2-pixel pen centred on the edge is half clipped.
            e.Graphics.DrawRectangle(new Pen(new SolidBrush(this.colorBorder), 2), e.ClipRectangle);
        }
        /// <summary>
        /// Transparent by default, so no border shows until a colour is set.
        /// </summary>
        public Color BorderColor
        {
            get { return this.colorBorder; }
            set { this.colorBorder = value; }
        }
    }
}

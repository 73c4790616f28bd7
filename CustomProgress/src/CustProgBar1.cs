/*
 * Draws a WinForms progress indicator as one block that slides across the control, not as a
 * growing bar. Setting Value clamps and stores it, then invalidates the control so OnPaint places
 * the block from the stored value.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CustomProgress
{
    public class CustProgBar1: UserControl
    {
        protected float progress = 0f;
        protected int boxwidth = 10;

        private System.ComponentModel.IContainer components = null;


        public CustProgBar1()
        {
            InitializeComponent();
            this.ForeColor = Color.Aqua;
            this.BackColor = SystemColors.Control;

        }

        public int BoxWidth
        {
            get { return boxwidth; }
            set { boxwidth = value; }
        }

        public float Value
        {
            get { return progress; }
            set
            {
                // Out-of-range input is clamped rather than rejected, so 150 becomes 100 and -5
                // becomes 0.
                if (value < 0)
                    value = 0;
                else if (value > 100)
                    value = 100;


                progress = value;

                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Brush Fore = new SolidBrush(this.ForeColor);
            LinearGradientBrush BackHigh = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.FromArgb(255, Color.White), Color.FromArgb(50, Color.White), LinearGradientMode.Vertical);
            LinearGradientBrush ValueNor = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.FromArgb(100, Color.DarkGreen), Color.FromArgb(50, Color.DarkGreen), LinearGradientMode.Vertical);

            Brush ValueHigh = new SolidBrush(Color.LimeGreen);

            // The block travels over Width minus its own width so it stops at the right edge; with
            // Width 369, boxwidth 10 and progress 50 it starts at (int)(0.5*359) = 179.
            int blockLeft = (int)(progress / 100.0f * (this.Width - boxwidth));


            // ForeColor fills the whole control as the background before the white gradient is
            // laid over it.
            e.Graphics.FillRectangle(Fore, 0, 0, this.Width, this.Height);
            e.Graphics.FillRectangle(BackHigh, 0, 0, this.Width, this.Height);
            e.Graphics.FillRectangle(ValueHigh, blockLeft, 0, boxwidth, this.Height);
            // The translucent green gradient shades the solid lime block drawn just before.
            e.Graphics.FillRectangle(ValueNor, blockLeft, 0, boxwidth, this.Height);
            Fore.Dispose();
            BackHigh.Dispose();
            ValueHigh.Dispose();
            ValueNor.Dispose();
        }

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
            this.SuspendLayout();
            // 
            // CustProgBar1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DoubleBuffered = true;
            this.Name = "CustProgBar1";
            this.Size = new System.Drawing.Size(369, 35);
            this.ResumeLayout(false);

        }
    }
}

/*
 * Volume slider drawn as a triangle rising from bottom-left to top-right. It is filled with a
 * white-green-yellow-red gradient up to the current value and with the control colour beyond it.
 * Value is clamped to 0..100. A click or left-button drag maps the mouse x position to a
 * percentage of the width, and every real change repaints the control and raises OnVolumneChange.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace SmartPlay
{
    /// <summary>
    /// Eine Volume Eingabe
    /// </summary>
    public partial class VolumeControl : UserControl
    {
        public delegate void VolumneChangeEvent(object sender, EventArgs args);

        /// <summary>
        /// Synchronized makes adding and removing handlers take a lock.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event VolumneChangeEvent OnVolumneChange;

        #region Constructors

        public VolumeControl()
        {
            InitializeComponent();
            // Double-buffered user painting avoids flicker while the value is dragged.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
        }

        #endregion

        #region Ereignishandler

        private void VolumeControl_Load(object sender, System.EventArgs e)
        {

        }

        private void VolumeControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

            // The triangle's corners, inset by 2 pixels. Clipping to it keeps the gradient and
            // grey fill inside the triangle. The last point repeats the first, so DrawLines later
            // closes the outline.
            Point[] points = new Point[]{new Point(2, this.Height-2), new Point(this.Width-2, 2), 
                new Point(this.Width-2, this.Height-2), new Point(2, this.Height-2)};
            GraphicsPath gp = new GraphicsPath();
            gp.AddPolygon(points);
            e.Graphics.SetClip(gp);
            gp.Dispose();

            // Three equal bands. For example, width 90 gives white to green over 0–30, green to
            // yellow over 30–60 and yellow to red over 60–90.
            float gradW = (float)this.Width / 3;

            Color s = Color.FromArgb(50, 255, 50);
            Color t = Color.FromArgb(255, 255, 50);
            Color u = Color.FromArgb(255, 50, 50);

            this.DrawLiniarGradient(e.Graphics, Color.White, s, 0*gradW, 1*gradW);
            this.DrawLiniarGradient(e.Graphics, s, t, 1*gradW, 2 * gradW);
            this.DrawLiniarGradient(e.Graphics, t, u, 2*gradW, 3 * gradW);

            //grau
            Rectangle r = new Rectangle();
            // The grey rectangle covers everything right of the value. For example, val 40 and
            // width 90 give X = 36, hiding 36–90.
            r.X = (int)((double)val/100.0 * this.Width);
            r.Y = 0;
            r.Width = this.Width - r.X;
            r.Height = this.Height;
            e.Graphics.FillRectangle(SystemBrushes.Control, r);

            // The clip is reset to the whole client area so the outline is not cut off at the
            // triangle's edge.
            e.Graphics.SetClip(this.ClientRectangle);
            Pen p = new Pen(SystemColors.ControlDarkDark);
            e.Graphics.DrawLines(p, points);
            p.Dispose();
        }

        private void DrawLiniarGradient(Graphics g, Color colorFrom, Color colorTo, float pxFrom, float pxTo)
        {
            RectangleF r = new RectangleF(pxFrom, 0, pxTo - pxFrom, this.Height);
            // Angle 0 runs the gradient horizontally across the band.
            LinearGradientBrush b = new LinearGradientBrush(r, colorFrom, colorTo, (float)0);

            g.FillRectangle(b, r);

            b.Dispose();
        }

        private int val = 100;
        public int Value
        {
            get
            {
                return val;
            }
            set
            {
                // Clamps the value, e.g. 150 becomes 100. Repaint and event happen only when the
                // clamped value differs from the old one, so setting 120 while at 100 does
                // nothing.
                int old = this.val;
                this.val = value;
                if (val > 100)
                    val = 100;
                if (val < 0)
                    val = 0;
                if (old != val)
                {
                    this.Invalidate();
                    if (OnVolumneChange != null)
                    {
                        OnVolumneChange(this, new EventArgs());
                    }
                }
            }
        }

        private void VolumeControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Maps x to a truncated percentage, e.g. x = 50 on width 200 gives 25.
            this.Value = (int)(((double)e.X / (double)this.Width) * 100.0);
        }

        private void VolumeControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Dragging past either edge gives values below 0 or above 100, which the Value
                // setter clamps.
                Value = (int)(((double)e.X / (double)this.Width) * 100.0);
            }
        }
        #endregion
    }
}

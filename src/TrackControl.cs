/*
 * Draws a slider: a line inset 20 pixels from each side, with a push-button thumb placed at
 * Value/Maximum along it. Pixel positions count from the line's left end, so GetPixelPosFromPoint
 * subtracts the inset and GetBarRect adds it back. During a press, curMouseDownPos holds a
 * provisional position that is drawn pressed instead of Value. On release, the pointer becomes a
 * clamped value that is stored and reported through Scroll. Setting Value or Maximum from code
 * only repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartPlay
{
    public partial class TrackControl : UserControl
    {
        /// <summary>
        /// Raised only on mouse release, with EndScroll and the new value.
        /// </summary>
        public event ScrollEventHandler Scroll;

        Pen linePen = new Pen(Color.Red);
        private int val;
        private int max = 10;

        /// <summary>
        /// -1 means no press; otherwise it is the pressed offset from the line's start, drawn in
        /// place of Value.
        /// </summary>
        private int curMouseDownPos = -1;

        private bool mouseOverButton = false;

        public TrackControl()
        {
            InitializeComponent();
        }

        private void TrackControl_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawLine(SystemPens.ControlDark, new Point(this.GetXBorderOffset(), this.GetLineY()), new Point(this.Width - this.GetXBorderOffset(), this.GetLineY()));
            // The line is always drawn; the thumb only when enabled.
            if (this.Enabled)
            {
                if (this.curMouseDownPos != -1)
                {
                    this.DrawBar(e.Graphics, this.curMouseDownPos, true);
                }
                else
                {
                    this.DrawBar(e.Graphics, this.GetCurrentPixelPos(), false);
                }
            }
        }

        private void DrawBar(Graphics g, int pixelPos, bool mouseDown)
        {
            // Pressed while dragging, hot when the cursor is over the thumb, otherwise normal.
            ButtonRenderer.DrawButton(g, this.GetBarRect(pixelPos), mouseDown ? System.Windows.Forms.VisualStyles.PushButtonState.Pressed : mouseOverButton ? System.Windows.Forms.VisualStyles.PushButtonState.Hot : System.Windows.Forms.VisualStyles.PushButtonState.Normal);
        }

        private int GetLineY()
        {
            return ((int)((double)this.Height / 2.0));
        }

        private int GetLineWidth()
        {
            return (this.Width - this.GetXBorderOffset() * 2);
        }

        private int GetXBorderOffset()
        {
            return (20);
        }

        private Size GetBarSize()
        {
            return (new Size(30, 12));
        }

        private Rectangle GetBarRect(int pixelPos)
        {
            Rectangle r = new Rectangle();
            // Centres the 30x12 thumb on the position. Example: Width 350 gives a 310-pixel line;
            // Value 5 of 10 gives pixel 155, so X = 155 - 15 + 20 = 160, and at height 41, Y = 20
            // - 6 = 14.
            r.X = pixelPos - this.GetBarSize().Width / 2 + this.GetXBorderOffset();
            r.Y = this.GetLineY() - this.GetBarSize().Height / 2;
            r.Width = this.GetBarSize().Width;
            r.Height = this.GetBarSize().Height;

            return (r);
        }

        private int GetCurrentPixelPos()
        {
            return ((int)(((double)this.val / (double)this.max) * this.GetLineWidth()));
        }

        private int GetValFromPixelPos(int pixelPos)
        {
            // Inverse of GetCurrentPixelPos, truncated: pixel 155 on a 310-pixel line with Maximum
            // 10 gives 5.
            return ((int)(((double)pixelPos / (double)this.GetLineWidth()) * this.max));
        }
        
        private void TrackControl_Load(object sender, EventArgs e)
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public int Maximum
        {
            get
            {
                return (this.max);
            }
            set
            {
                this.max = value;
                this.Invalidate();
            }
        }

        public int Value
        {
            get
            {
                return (this.val);
            }
            set
            {
                if (this.val != value)
                {
                    this.val = value;
                    // The thumb may now sit under or away from a still cursor, so hover is
                    // rechecked.
                    this.CheckMouseOverButton();
                    this.Invalidate();
                }
            }
        }

        public bool BarHitTest(Point point)
        {
            return (this.GetBarRect(this.GetCurrentPixelPos()).Contains(point));
        }

        private void TrackControl_MouseDown(object sender, MouseEventArgs e)
        {
            // Stored unclamped and even when disabled; MouseMove clamps it, and a disabled MouseUp
            // resets it.
            this.curMouseDownPos = this.GetPixelPosFromPoint(new Point(e.X, e.Y));
            this.Invalidate();
        }

        private int GetPixelPosFromPoint(Point point)
        {
            return (point.X - this.GetXBorderOffset());
        }

        private void TrackControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.Enabled)
            {
                if (e.Button == MouseButtons.Left)
                {
                    this.curMouseDownPos = this.GetPixelPosFromPoint(new Point(e.X, e.Y));
                    // Keeps the dragged thumb within 0 to line width minus 1.
                    if (this.curMouseDownPos < 0)
                    {
                        this.curMouseDownPos = 0;
                    }
                    if (this.curMouseDownPos >= this.GetLineWidth())
                    {
                        this.curMouseDownPos = this.GetLineWidth() - 1;
                    }
                    this.Invalidate();
                }
                CheckMouseOverButton();
            }
        }

        private void CheckMouseOverButton()
        {
            // Reads the real cursor position, so it also works when called from the Value setter;
            // it repaints only when the hover state flips.
            if (this.BarHitTest(this.PointToClient(Cursor.Position)))
            {
                if (this.mouseOverButton == false)
                {
                    this.mouseOverButton = true;
                    this.Invalidate();
                }
            }
            else
            {
                if (this.mouseOverButton == true)
                {
                    this.mouseOverButton = false;
                    this.Invalidate();
                }
            }
        }

        private void TrackControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.Enabled)
            {
                // Example: Width 350, Maximum 10, release at x = 340 gives pixel 320; 320 / 310 *
                // 10 = 10.3 truncates to 10, clamped to 9, so values run 0 to Maximum - 1.
                this.val = this.GetValFromPixelPos(this.GetPixelPosFromPoint(new Point(e.X, e.Y)));
                if (this.val < 0)
                {
                    this.val = 0;
                }
                if (this.val >= this.max)
                {
                    this.val = this.max - 1;
                }
                // Fires on every enabled release, even a click with no drag.
                if (this.Scroll != null)
                {
                    this.Scroll(this, new ScrollEventArgs(ScrollEventType.EndScroll, this.val));
                }

                this.curMouseDownPos = -1;

                this.Invalidate();
            }
            else
            {
                this.curMouseDownPos = -1;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            linePen.Dispose();
            base.Dispose(disposing);
        }
    }
}

/*
 * Paints a two-pixel horizontal separator: a dark line on the top row and a light line below it,
 * which gives an etched look.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartPlay
{
    /// <summary>
    /// Eine Linie von einem Punkt zum anderen
    /// </summary>
    public partial class LineControl : UserControl
    {
        #region Constructors

        public LineControl()
        {
            InitializeComponent();

            // Keeps the height fixed, matching the two rows painted below.
            SetStyle(ControlStyles.FixedHeight, true);
        }

        #endregion

        #region Ereignishandler

        private void LineControl_Load(object sender, System.EventArgs e)
        {
        }

        private void LineControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Pen white = new Pen(SystemColors.ControlLightLight);
            Pen darkgrau = new Pen(SystemColors.ControlDark);

            // Only rows 0 and 1 are drawn, so any extra height stays background.
            e.Graphics.DrawLine(darkgrau, new Point(0, 0), new Point(this.Width, 0));
            e.Graphics.DrawLine(white, new Point(0, 1), new Point(this.Width, 1));

            white.Dispose();
            darkgrau.Dispose();
        }
        #endregion
    }
}

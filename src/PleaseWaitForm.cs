/*
 * Shows a small dialog with a marquee progress bar and a cancel button while work runs elsewhere.
 * On load, the caption and the button text are taken from Language. Clicking cancel only sets a
 * flag and disables the button, so the code doing the work has to poll WasCanceld to stop.
 * StatusText can be set from any thread, because it hands the update to the UI thread when needed.
 */
using System;
using System.Windows.Forms;

namespace SmartPlay
{
    public partial class PleaseWaitForm : Form
    {
        private delegate void SetStatusTextDelegate(string text);

        public PleaseWaitForm()
        {
            InitializeComponent();
        }

        private void PleaseWaitForm_Load(object sender, EventArgs e)
        {
            this.Text = Language.GetCaption("pleasewaitform");
            
            Language.TranslateControl(buttonCancel,"pleasewaitform/cancel");
        }

        /// <summary>
        /// Nothing resets this flag, so a canceled form stays canceled.
        /// </summary>
        private bool canceld = false;
#pragma warning disable 1591

        public bool WasCanceld
        {
            get
            {
                return canceld;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            canceld = true;
            // Disabling the button keeps the cancel from being clicked again.
            buttonCancel.Enabled = false;
        }

#pragma warning restore 1591

        /// <summary>
        /// Setzt den Statustext
        /// </summary>
        public string StatusText
        {
            set
            {
                // Invoke blocks the calling thread until the UI thread has applied the text.
                if (this.InvokeRequired)
                {
                    SetStatusTextDelegate cb = new SetStatusTextDelegate(SetStatusTextProc);
                    this.Invoke(cb, value);
                }
                else
                {
                    SetStatusTextProc(value);
                }
            }
        }

        private void SetStatusTextProc(string text)
        {
            labelStatus.Text = text;
        }
    }
}

using System;
using System.Windows.Forms;

namespace SmartPlay
{
    /// <summary>
    /// Asks for the URL of a stream.
    /// </summary>
    public partial class OpenURLForm : Form
    {
        public OpenURLForm()
        {
            InitializeComponent();
        }

        private void OpenURLForm_Load(object sender, EventArgs e)
        {
            this.Text = Language.GetCaption("openurlform");

            Language.TranslateControl(labelURL, "openurlform/url");
            Language.TranslateControl(buttonOK, "openurlform/ok");
            Language.TranslateControl(buttonCancel, "openurlform/cancel");
        }

        /// <summary>
        /// The text entered, read after the dialog closed with OK.
        /// </summary>
        public string URL
        {
            get
            {
                return textBoxURL.Text;
            }
        }
    }
}

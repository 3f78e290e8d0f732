/*
 * Starts the application through the Visual Basic application framework, which creates MainForm
 * with the command-line arguments. When the config enables single instance, a later launch raises
 * StartupNextInstance in the running instance, which hands the new arguments to its MainForm.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
using System.Threading;

namespace SmartPlay
{
    class Program : WindowsFormsApplicationBase
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.SetCompatibleTextRenderingDefault(false);

            new Program().Run(args);
        }

        public Program()
        {
            this.IsSingleInstance = Config.GetBool("general/onlyoninstance");
            this.EnableVisualStyles = true;

            this.StartupNextInstance += new StartupNextInstanceEventHandler(Program_StartupNextInstance);
        }

        protected override void OnCreateMainForm()
        {
            this.MainForm = new MainForm(base.CommandLineArgs);
        }

        private void Program_StartupNextInstance(object sender, StartupNextInstanceEventArgs e)
        {
            // The named mutex serialises the handling of forwarded command lines. It is released
            // and closed in finally even if handling throws.
            Mutex m = new Mutex(false, "SmartPlay");
            m.WaitOne();
            try
            {
                ((MainForm)this.MainForm).ProcessCommandLineArgs(e.CommandLine);
            }
            finally
            {
                m.ReleaseMutex();
                m.Close();
            }
        }
    }
}

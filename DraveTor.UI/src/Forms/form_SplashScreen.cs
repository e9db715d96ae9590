using System;
using System.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Start-up splash screen. It is a plain Form because Program shows it on a pool thread that
    /// only pumps messages with DoEvents.
    /// </summary>
    public partial class form_SplashScreen : Form
    {
        public form_SplashScreen()
        {
            InitializeComponent();
            lblVersion.Text = "Version " + Application.ProductVersion;
        }

        /// <summary>
        /// Shows the step and its percentage at once, on the calling (splash) thread.
        /// </summary>
        public void ShowProgress(string Message, int Percent)
        {
            lblMessage.Text = Message;
            prgProgress.Value = Math.Max(prgProgress.Minimum, Math.Min(prgProgress.Maximum, Percent));
            Refresh();
        }
    }
}

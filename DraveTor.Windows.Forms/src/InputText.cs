using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DraveTor.Windows.Forms
{
    /// <summary>
    /// Modal prompt for one line of text, such as a password.
    /// </summary>
    public partial class InputText : XtraForm
    {
        private bool _allowEmpty;

        public InputText()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the text entered, or null when the user cancels. OK needs a non-empty entry.
        /// </summary>
        public static string Show(string Prompt, string Caption, bool IsPassword)
        {
            return Show(Prompt, Caption, IsPassword, false, false);
        }

        /// <summary>
        /// Returns the text entered, or null when the user cancels. AllowEmpty lets OK accept an
        /// empty entry; TopMost keeps the prompt above a wait screen.
        /// </summary>
        public static string Show(string Prompt, string Caption, bool IsPassword, bool AllowEmpty, bool TopMost)
        {
            using (var form = new InputText())
            {
                form.lblPrompt.Text = Prompt;
                form.Text = Caption;
                form.txtInput.UseSystemPasswordChar = IsPassword;
                form.TopMost = TopMost;
                form._allowEmpty = AllowEmpty;
                form.SetScreen();

                return form.ShowDialog() == DialogResult.OK ? form.txtInput.Text : null;
            }
        }

        private void SetScreen()
        {
            btnOK.Enabled = _allowEmpty || txtInput.Text.Length > 0;
        }

        private void txtInput_TextChanged(object sender, EventArgs e)
        {
            SetScreen();
        }
    }
}

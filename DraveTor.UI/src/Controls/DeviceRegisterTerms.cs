using System;

namespace DraveTor.UI.Controls
{
    /// <summary>
    /// Terms and conditions of a new registration (termsAndConditionsTemplate.txt, read by the
    /// main form). Next follows the accept check box.
    /// </summary>
    public partial class DeviceRegisterTerms : WizardStepControl
    {
        public DeviceRegisterTerms()
        {
            InitializeComponent();
            memTerms.Text = Program.MainForm?.TermsAndConditionsTemplate;
        }

        private void chkAccept_CheckedChanged(object sender, EventArgs e)
        {
            SetNextButtonEnabled(chkAccept.Checked);
        }
    }
}

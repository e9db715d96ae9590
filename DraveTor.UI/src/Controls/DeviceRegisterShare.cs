namespace DraveTor.UI.Controls
{
    /// <summary>
    /// Page after the registration is saved: invites the user to share it on Facebook with the buttons below the page.
    /// </summary>
    public partial class DeviceRegisterShare : WizardStepControl
    {
        public DeviceRegisterShare()
        {
            InitializeComponent();
        }
    }
}

namespace DraveTor.UI.Controls
{
    /// <summary>
    /// Second tip page: logging in to the vehicle.
    /// </summary>
    public partial class DeviceRegisterTip2 : WizardStepControl
    {
        public DeviceRegisterTip2()
        {
            InitializeComponent();
        }
    }
}

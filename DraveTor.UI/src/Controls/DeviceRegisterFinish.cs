namespace DraveTor.UI.Controls
{
    /// <summary>
    /// Last wizard page. Finish closes the form, and the trips on the device are downloaded next.
    /// </summary>
    public partial class DeviceRegisterFinish : WizardStepControl
    {
        public DeviceRegisterFinish()
        {
            InitializeComponent();
        }
    }
}

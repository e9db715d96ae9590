namespace DraveTor.UI.Controls
{
    /// <summary>
    /// First wizard page: says what registration does. The form reads the stick on Next.
    /// </summary>
    public partial class DeviceRegisterStart : WizardStepControl
    {
        public DeviceRegisterStart()
        {
            InitializeComponent();
        }
    }
}

namespace DraveTor.UI.Controls
{
    /// <summary>
    /// First tip page: the tips file (tips.txt in the data folder) that the main form reads.
    /// </summary>
    public partial class DeviceRegisterTip1 : WizardStepControl
    {
        public DeviceRegisterTip1()
        {
            InitializeComponent();
            lblText.Text = Program.MainForm?.TipsTemplate;
        }
    }
}

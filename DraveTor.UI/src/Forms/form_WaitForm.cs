using DevExpress.XtraWaitForm;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// The wait form form_Main's SplashScreenManager shows during long actions; ShowWaitScreen
    /// sets its description.
    /// </summary>
    public partial class form_WaitForm : WaitForm
    {
        public form_WaitForm()
        {
            InitializeComponent();
        }

        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            lblCaption.Text = caption;
        }

        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            lblDescription.Text = description;
        }
    }
}

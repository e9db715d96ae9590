using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Base of the step-by-step forms. The derived form hosts one WizardStepControl at a time and
    /// moves WizardStep on with Next; History holds the steps left, for Back.
    /// </summary>
    public partial class form_Wizard : XtraForm
    {
        public form_Wizard()
        {
            InitializeComponent();
        }

        public EnumWizardSteps WizardStep { get; set; }

        public List<EnumWizardSteps> History { get; } = new List<EnumWizardSteps>();

        /// <summary>
        /// Values the steps share with each other and with the form.
        /// </summary>
        public Dictionary<string, object> Parameters { get; } = new Dictionary<string, object>();

        /// <summary>
        /// The derived form's "btnNext", which the steps enable once their input is valid; null
        /// when the form has none.
        /// </summary>
        public Control NextButton
        {
            get { return Controls.Find("btnNext", true).FirstOrDefault(); }
        }
    }
}

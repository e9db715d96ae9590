using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DraveTor.Windows.Forms
{
    /// <summary>
    /// Modal prompt for one number.
    /// </summary>
    public partial class InputValue : XtraForm
    {
        public InputValue()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the number entered, with no limits, or null when the user cancels.
        /// </summary>
        public static decimal? Show(string Prompt, string Caption)
        {
            return Show(Prompt, Caption, false, 0, 0, null);
        }

        /// <summary>
        /// Returns the number entered, kept between MinValue and MaxValue (both 0: no limit), or
        /// null when the user cancels. IntegerOnly allows whole numbers only.
        /// </summary>
        public static decimal? Show(string Prompt, string Caption, bool IntegerOnly, decimal MinValue, decimal MaxValue, decimal? DefaultValue)
        {
            using (var form = new InputValue())
            {
                form.lblPrompt.Text = Prompt;
                form.Text = Caption;
                form.spnValue.Properties.MinValue = MinValue;
                form.spnValue.Properties.MaxValue = MaxValue;
                form.spnValue.Properties.Mask.EditMask = IntegerOnly ? "d" : "";
                form.spnValue.EditValue = DefaultValue;
                form.SetScreen();

                return form.ShowDialog() == DialogResult.OK ? form.spnValue.Value : (decimal?)null;
            }
        }

        private void SetScreen()
        {
            btnOK.Enabled = spnValue.EditValue != null;
        }

        private void spnValue_EditValueChanged(object sender, EventArgs e)
        {
            SetScreen();
        }
    }
}

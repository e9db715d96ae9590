/*
 * Base control for wizard steps that gives access to the hosting form_Wizard, its shared
 * Parameters dictionary and its Next button. Both the form and the button are looked up on first
 * use and then cached.
 */
namespace DraveTor.UI.Controls
{
    using System;
    using System.Collections.Generic;
    using DevExpress.XtraEditors;
    using System.Windows.Forms;
    using DraveTor.UI.Forms;

    public class WizardStepControl : XtraUserControl
    {
        private form_Wizard _parentForm;
        private Control _nextButton;

        protected virtual form_Wizard ParentForm
        {
            get
            {
                if (_parentForm == null)
                {
                    // If the parent is not a form_Wizard, the field stays null and the lookup runs
                    // again on the next access.
                    _parentForm = base.ParentForm as form_Wizard;
                }
                return _parentForm;
            }
        }

        /// <summary>
        /// Requires the control to be hosted in a form_Wizard, since a null ParentForm is
        /// dereferenced here and throws.
        /// </summary>
        protected virtual Dictionary<string , object> Parameters => ParentForm.Parameters;

        protected virtual void SetNextButtonEnabled(Boolean Value)
        {
            // Until a button is found, each call looks it up again; if none is found, the call has
            // no effect.
            if (_nextButton == null)
            {
                _nextButton = GetNextButton();
            }

            if (_nextButton != null)
            {
                _nextButton.Enabled = Value;
            }
        }

        /// <summary>  
        /// Gets the next button of the parent wizard.  
        /// </summary>  
        /// <returns>Found control or null.</returns>
        private Control GetNextButton()
        {
            Control result = null;
            if (ParentForm != null)
            {
                result = ParentForm.NextButton;
            }
            return result;
        }
    }
}

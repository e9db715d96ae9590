using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.UI.Classes;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Edits an Automark™ rule between two personal location names: its trip type, whether it
    /// also holds in the opposite direction and, for business trips, the default reason. OK saves
    /// the rule (a new one only when no rule joins the same places) and its default reason.
    /// </summary>
    public partial class form_RuleEdit : XtraForm
    {
        private readonly Rule _rule;
        private readonly RuleTags _defaultTag;

        public form_RuleEdit(Rule Rule)
        {
            InitializeComponent();
            _rule = Rule;
            _defaultTag = Rule.RuleId == 0 ? null : Rule.RuleTags.FirstOrDefault(item => item.IsDefault);

            lblPlaces.Text = string.Format("From '{0}' to '{1}'", Rule.TranslateFromId, Rule.TranslateToId).Replace("&", "&&");
            List<TripType> tripTypes = TripType.GetAll(0).Concat(TripTypeManager.GetAllOtherTripTypes(Rule.DeviceId)).Where(item => !item.IsDeleted).ToList();
            lkpTripType.Properties.DataSource = tripTypes;
            lkpTripType.EditValue = tripTypes.FirstOrDefault(item => item.TripTypeId == Rule.TripTypeId);
            chkReverse.Checked = Rule.Reverse;
            cmbReason.Properties.Items.AddRange(BusinessReason.GetBusinessReasons(Rule.DeviceId).Select(item => item.BusinessReason).Distinct().ToArray());
            cmbReason.Text = _defaultTag?.Description;
        }

        private bool IsBusiness
        {
            get { return (lkpTripType.EditValue as TripType)?.TripTypeId == TripType.IdBusiness; }
        }

        private void lkpTripType_EditValueChanged(object sender, EventArgs e)
        {
            cmbReason.Enabled = IsBusiness;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                TripType tripType = lkpTripType.EditValue as TripType;
                string reason = (cmbReason.Text ?? "").Trim();
                if (tripType == null || (IsBusiness && reason.Length == 0))
                {
                    WinUtil.ShowErrorMessage(this, "Please select the trip type, and give the reason of a business trip.", "Automark™ Rule Validation Error...");
                    return;
                }
                if (_rule.RuleId == 0 && Rule.CheckDuplicate(_rule.StartTagId, _rule.EndTagId, _rule.DeviceId))
                {
                    WinUtil.ShowErrorMessage(this, "An Automark™ rule between these locations already exists.", "Automark™ Rule Validation Error...");
                    return;
                }

                _rule.TripTypeId = tripType.TripTypeId;
                _rule.Reverse = chkReverse.Checked;
                if (_rule.RuleId == 0 ? _rule.Insert() : _rule.Update())
                {
                    if (IsBusiness)
                    {
                        if (!cmbReason.Properties.Items.Contains(reason))
                            new BusinessReason(_rule.DeviceId, reason).Save();

                        RuleTags tag = _defaultTag ?? new RuleTags { RuleId = _rule.RuleId, IsDefault = true };
                        tag.Description = reason;
                        if (tag.RuleTagId == 0)
                            tag.Insert();
                        else
                            tag.Update();
                    }
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Saving Automark™ Rule...");
            }
        }
    }
}

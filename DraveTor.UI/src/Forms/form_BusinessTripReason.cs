using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Asks for a business reason, offering the vehicle's earlier ones, and saves it with OK: on
    /// the trip, which becomes a business trip marked by hand, or, with IsRuleTag, on the given
    /// rule reason. A new reason is kept for next time. With more than one trip selected the user
    /// may give the reason to all of them; the caller copies it to the others.
    /// </summary>
    public partial class form_BusinessTripReason : XtraForm
    {
        private readonly Trip _trip;
        private readonly bool _isRuleTag;
        private readonly RuleTags _ruleTag;
        private readonly bool _canApplyToAll;

        public bool SetBusinessTripReasonForAllSelectedTrips { get; private set; }

        public string SelectedBusinessTripReason { get; private set; }

        public form_BusinessTripReason(Trip Trip, int SelectedTripCount, bool IsRuleTag, RuleTags RuleTag)
        {
            InitializeComponent();
            _trip = Trip;
            _isRuleTag = IsRuleTag;
            _ruleTag = RuleTag;
            cmbReason.Properties.Items.AddRange(BusinessReason.GetBusinessReasons(Program.Device.DeviceId).Select(item => item.BusinessReason).Distinct().ToArray());
            cmbReason.Text = IsRuleTag ? RuleTag.Description : Trip.TripReason;
            _canApplyToAll = !IsRuleTag && SelectedTripCount > 1;
            chkAllSelected.Visible = _canApplyToAll;
            chkAllSelected.Properties.Caption = string.Format("Use this reason for all {0} selected trips", SelectedTripCount);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string reason = (cmbReason.Text ?? "").Trim();
                if (reason.Length == 0)
                {
                    WinUtil.ShowErrorMessage(this, "Please provide the business reason.", "Business Reason Validation Error...");
                    return;
                }

                if (!cmbReason.Properties.Items.Contains(reason))
                {
                    new BusinessReason(Program.Device.DeviceId, reason).Save();
                }

                if (_isRuleTag)
                {
                    _ruleTag.Description = reason;
                    if (_ruleTag.RuleTagId == 0)
                        _ruleTag.Insert();
                    else
                        _ruleTag.Update();
                }
                else
                {
                    _trip.TripReason = reason;
                    _trip.TripTypeId = (int)TripTypes.Business;
                    _trip.StartTagState = TagStates.Permanent;
                    _trip.EndTagState = TagStates.Permanent;
                    _trip.IsAutoMarked = false;
                    _trip.Save();
                }

                SelectedBusinessTripReason = reason;
                SetBusinessTripReasonForAllSelectedTrips = _canApplyToAll && chkAllSelected.Checked;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Saving Business Reason...");
            }
        }
    }
}

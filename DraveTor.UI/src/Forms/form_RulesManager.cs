using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.UI.Controls;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Lists the current vehicle's Automark™ rules as RuleRows. Rules are edited with
    /// form_RuleEdit and business reasons with form_BusinessTripReason; the rows delete rules and
    /// reasons themselves. Closing purges the deleted rules and returns OK when anything changed,
    /// so the caller applies the rules again.
    /// </summary>
    public partial class form_RulesManager : XtraForm
    {
        private bool _changed;

        public form_RulesManager()
        {
            InitializeComponent();
            // Rows docked to the top stack upwards, so they are added last rule first.
            foreach (Rule rule in Enumerable.Reverse(Rule.GetAllRules(Program.Device.DeviceId)))
            {
                var row = new RuleRow(rule) { Dock = DockStyle.Top };
                row.Selected += row_Selected;
                row.EditRule += row_EditRule;
                row.DeleteRule += row_Changed;
                row.AddTag += row_AddTag;
                row.EditTag += row_EditTag;
                row.DefaultTag += row_Changed;
                row.DeleteTag += row_Changed;
                pnlRules.Controls.Add(row);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            _changed |= pnlRules.Controls.OfType<RuleRow>().Any(row => row.Rule.IsDeleted);
            Rule.RemoveDeletedRules();
            DialogResult = _changed ? DialogResult.OK : DialogResult.Cancel;
            base.OnFormClosing(e);
        }

        private void row_Selected(object sender, EventArgs e)
        {
            foreach (RuleRow row in pnlRules.Controls)
            {
                row.IsSelected = row == sender;
            }
        }

        private void row_Changed(object sender, EventArgs e)
        {
            _changed = true;
        }

        /// <summary>
        /// The sender is the row's rule.
        /// </summary>
        private void row_EditRule(object sender, EventArgs e)
        {
            if (new form_RuleEdit((Rule)sender) { StartPosition = FormStartPosition.CenterParent }.ShowDialog(this) == DialogResult.OK)
            {
                pnlRules.Controls.OfType<RuleRow>().First(row => row.Rule == sender).UpdateIt();
                _changed = true;
            }
        }

        /// <summary>
        /// The sender is the row's rule; its first reason becomes the default.
        /// </summary>
        private void row_AddTag(object sender, EventArgs e)
        {
            Rule rule = (Rule)sender;
            var tag = new BusinessObjects.RuleTags { RuleId = rule.RuleId, IsDefault = rule.RuleTags.Length == 0 };
            _changed |= new form_BusinessTripReason(null, 1, true, tag).ShowDialog(this) == DialogResult.OK;
        }

        /// <summary>
        /// The sender is the reason clicked, or null when none is.
        /// </summary>
        private void row_EditTag(object sender, EventArgs e)
        {
            if (sender is BusinessObjects.RuleTags tag)
            {
                _changed |= new form_BusinessTripReason(null, 1, true, tag).ShowDialog(this) == DialogResult.OK;
            }
        }
    }
}

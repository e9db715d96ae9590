/*
 * Shows one rule as a row with its source and target text, a trip-type icon and a chain image when
 * the rule is reversible; for business-trip rules it also holds an expandable list of reasons
 * drawn by the embedded RuleTags control. The host sets Rule, and then RuleRow_Load or UpdateIt
 * fills the visuals; UpdateIt first reloads the rule from storage. When the context menu opens, it
 * decides whether its commands act on the rule or on the reason under the pointer, and it stores
 * that choice in isTagEdit and editRuleTag for the menu handlers. The handlers let the host edit
 * through the EditRule, AddTag, EditTag and DefaultTag events, and they delete rules and reasons
 * directly through the business objects. When collapsed the row is 24 pixels high; when expanded
 * it adds 24 per reason plus one more 24.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DraveTor.BusinessObjects;
using DraveTor.BusinessObjects.Base;
using DraveTor.UI.Classes;

namespace DraveTor.UI.Controls
{
    public partial class RuleRow : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// May be null, in which case Load and UpdateIt leave the designer text in place; the click
        /// and menu handlers read it without a check.
        /// </summary>
        public Rule Rule { get; set; }

        /// <summary>
        /// True while the reason list is shown; UpdateIt forces it back to false for any rule that
        /// is not a business trip.
        /// </summary>
        private bool IsExpanded = false;

        private bool isSelected = false;
        /// <summary>
        /// The setter recolours the row (Gainsboro when selected, Gray when not), and the hover
        /// handlers read it so they don't overwrite the selected colour.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                isSelected = value;
                if (isSelected)
                {
                    this.BackColor = Color.Gainsboro;
                }
                else
                {
                    this.BackColor = Color.Gray;
                }
            }
        }

        /// <summary>
        /// Selected is raised with the row as sender, EditRule and AddTag with the Rule, and
        /// EditTag and DefaultTag with a reason object.
        /// </summary>
        public event EventHandler Selected;
        public event EventHandler EditRule;
        public event EventHandler DeleteRule;
        public event EventHandler AddTag;
        public event EventHandler EditTag;
        public event EventHandler DefaultTag;
        public event EventHandler DeleteTag;

        /// <summary>
        /// Both are set in contextMenuStrip1_Opening and read by the Edit, Delete and Set As
        /// Default handlers, so they always reflect the most recent menu opening.
        /// </summary>
        private bool isTagEdit = false;
        private BusinessObjects.RuleTags editRuleTag;

        public RuleRow()
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Rule is stored before InitializeComponent, but nothing is drawn from it until Load
        /// fires.
        /// </summary>
        public RuleRow(Rule rule)
            : base()
        {
            Rule = rule;
            InitializeComponent();
        }

        /// <summary>
        /// Sets the base colour before base.OnLoad raises Load, which runs RuleRow_Load.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            this.BackColor = Color.Gray;
            base.OnLoad(e);
        }

        /// <summary>
        /// Fetches the rule again by id, so the new object replaces Rule and any edits made by the
        /// host are shown.
        /// </summary>
        public void UpdateIt()
        {
            if (Rule != null)
            {
                Rule = Rule.GetByRuleId(Rule.RuleId);

                // Ampersands are doubled so they show literally instead of being read as mnemonic
                // markers.
                lblFrom.Text = Rule.TranslateFromId.Replace("&", "&&");
                lblTo.Text = Rule.TranslateToId.Replace("&", "&&");
                if (Rule.Reverse)
                {
                    picReverse.Visible = true;
                    picReverse.Image = DraveTor.UI.Resources.Properties.Resources.Chain;
                }
                else
                {
                    picReverse.Image = null;
                    picReverse.Visible = false;
                }
                if (Rule.TripTypeId == (int)TripType.BusinessTrip)
                {
                    ruleTags1.ruleTags = Rule.RuleTags.ToList<BusinessObjects.RuleTags>();
                    if (IsExpanded)
                    {
                        ruleTags1.LoadTags(Rule.RuleId);
                        ruleTags1.Visible = true;
                        // With 3 reasons: 24 + 24 * (3 + 1) = 120 pixels.
                        this.Height = (24 + (24 * (Rule.RuleTags.Length + 1)));
                        picExpand.Image = DraveTor.UI.Resources.Properties.Resources.SmallMinus;
                        this.Refresh();
                    }
                    else
                    {
                        ruleTags1.Visible = false;
                        this.Height = 24;
                        picExpand.Image = DraveTor.UI.Resources.Properties.Resources.SmallPlus;
                        this.Refresh();
                    }
                }
                else
                {
                    // If a rule is not a business trip, it collapses and every stored reason for
                    // it is deleted, so switching a rule away from business trips discards its
                    // reasons.
                    IsExpanded = false;
                    ruleTags1.Visible = false;
                    this.Height = 24;
                    foreach (BusinessObjects.RuleTags ruleTags in Rule.RuleTags)
                    {
                        ruleTags.Delete();
                    }
                    picExpand.Image = DraveTor.UI.Resources.Properties.Resources.SmallBlank;
                }
                picIcon.Image = TripManager.GetIcon(Rule.TripTypeId);
                // Runs after either branch, so the reason list matches storage even while
                // collapsed.
                ruleTags1.LoadTags(Rule.RuleId);
            }
        }

        /// <summary>
        /// Always starts collapsed, and works from the Rule as it was given, without reloading it.
        /// </summary>
        private void RuleRow_Load(object sender, EventArgs e)
        {
            IsExpanded = false;
            ruleTags1.Visible = false;
            this.Height = 24;
            if (Rule != null)
            {
                lblFrom.Text = Rule.TranslateFromId.Replace("&", "&&");
                lblTo.Text = Rule.TranslateToId.Replace("&", "&&");
                if (Rule.Reverse)
                {
                    picReverse.Visible = true;
                    picReverse.Image = DraveTor.UI.Resources.Properties.Resources.Chain;
                }
                else
                {
                    picReverse.Image = null;
                    picReverse.Visible = false;
                }
                if (Rule.TripTypeId == (int)TripType.BusinessTrip)
                {
                    ruleTags1.ruleTags = Rule.RuleTags.ToList<BusinessObjects.RuleTags>();
                    picExpand.Image = DraveTor.UI.Resources.Properties.Resources.SmallPlus;
                }
                else
                {
                    picExpand.Image = DraveTor.UI.Resources.Properties.Resources.SmallBlank;
                }
                picIcon.Image = TripManager.GetIcon(Rule.TripTypeId);
            }
        }

        /// <summary>
        /// Toggles only for business-trip rules. Double-clicks on the row, both labels and the icon
        /// also arrive here.
        /// </summary>
        private void picExpand_Click(object sender, EventArgs e)
        {
            if (Rule.TripTypeId == (int)TripType.BusinessTrip)
            {
                IsExpanded = !IsExpanded;
                if (IsExpanded)
                {
                    ruleTags1.LoadTags(Rule.RuleId);
                    ruleTags1.Visible = true;
                    // The height comes from the Rule's own reason array, not from the list
                    // LoadTags just fetched.
                    this.Height = (24 + (24 * (Rule.RuleTags.Length + 1)));
                    picExpand.Image = DraveTor.UI.Resources.Properties.Resources.SmallMinus;
                    this.Refresh();
                }
                else
                {
                    ruleTags1.Visible = false;
                    this.Height = 24;
                    picExpand.Image = DraveTor.UI.Resources.Properties.Resources.SmallPlus;
                    this.Refresh();
                }
            }
        }

        private void RuleRow_Click(object sender, EventArgs e)
        {
         
        }

        private void RuleRow_MouseDown(object sender, MouseEventArgs e)
        {
            
        }

        /// <summary>
        /// A mouse-up on the row background selects it, using the same colour rule as the
        /// IsSelected setter.
        /// </summary>
        private void RuleRow_MouseUp(object sender, MouseEventArgs e)
        {
            isSelected = true;
            if (isSelected)
            {
                this.BackColor = Color.Gainsboro;
            }
            else
            {
                this.BackColor = Color.Gray;
            }
            if (Selected != null)
            {
                Selected(this, new EventArgs());
            }
        }

        
      
        /// <summary>
        /// The pointer position in client coordinates picks the mode: over the reason list the
        /// commands act on a reason, anywhere else on the rule. The row is selected first either
        /// way.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            Point point = Control.MousePosition;
            Point p2 = this.PointToClient(point);          
            IsSelected = true;
            if (Selected != null)
            {
                Selected(this, new EventArgs());
            }
            editRuleTag = null;
            if (ruleTags1.Bounds.Contains(p2))
            {
                newToolStripMenuItem.Visible = false;
                editToolStripMenuItem.Text = "Edit Reason";
                deleteToolStripMenuItem.Text = "Delete Reason";
                setAsDefaultToolStripMenuItem.Visible = true;
                isTagEdit = true;
                // With no reason clicked yet, SelectedTag is null, editRuleTag stays null and
                // Set as default is disabled.
                try
                {
                    editRuleTag = ruleTags1.SelectedTag;
                    // Enabled only when a reason is selected and is not already the default.
                    setAsDefaultToolStripMenuItem.Enabled = editRuleTag != null && !editRuleTag.IsDefault;
                }
                catch { }
            }
            else
            {
                setAsDefaultToolStripMenuItem.Visible = false;
                // Adding a reason is offered only for business-trip rules.
                if (Rule.TripTypeId == (int)TripType.BusinessTrip)
                {
                    newToolStripMenuItem.Visible = true;
                    newToolStripMenuItem.Text = "Add Reason";

                }
                else
                {
                    newToolStripMenuItem.Visible = false;
                }
                editToolStripMenuItem.Text = "Edit Rule";
                deleteToolStripMenuItem.Text = "Delete Rule";
                isTagEdit = false;
            }
        }

        /// <summary>
        /// The host adds the reason. Afterwards the row expands and reloads, so the new reason is
        /// visible; for example, 2 reasons after reload give 24 + 24 * 3 = 96.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (AddTag != null)
            {
                AddTag((object)Rule, e);
                IsExpanded = true;
                picExpand.Image = DraveTor.UI.Resources.Properties.Resources.SmallMinus;
                ruleTags1.Visible = true;
                ruleTags1.LoadTags(Rule.RuleId);
                this.Height = (24 + (24 * (ruleTags1.ruleTags.Count + 1)));
                this.Refresh();
            }

        }

        /// <summary>
        /// In reason mode it passes editRuleTag, which can be null when no reason was clicked; in
        /// rule mode it passes Rule.
        /// </summary>
        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (isTagEdit)
            {
                if (EditTag != null)
                {
                    EditTag(editRuleTag, e);
                    ruleTags1.LoadTags(Rule.RuleId);
                    this.Height = (24 + (24 * (ruleTags1.ruleTags.Count + 1)));
                }
            }
            else
            {
                if (EditRule != null)
                {
                    EditRule((object)Rule, e);
                    // Control.Update only repaints invalidated areas; the labels are refilled by
                    // UpdateIt.
                    this.Update();
                }
            }
        }

        /// <summary>
        /// The command does nothing unless DeleteTag or DeleteRule has a subscriber, but the
        /// deletion itself is done here through the business objects after the user confirms.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (isTagEdit)
            {
                if (DeleteTag != null && editRuleTag != null)
                {
                    // A business rule must keep at least one reason, so deleting the last one is
                    // offered as deleting the whole rule, which then hides this row.
                    if (Rule.RuleTags.Length == 1)
                    {
                        if (MessageBox.Show("You cannot delete the last reason for a Business Rule. Do you want to delete the Business Rule?", "",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                            == DialogResult.Yes)
                        {
                            Rule.Delete();
                            Visible = false;
                        }
                    }
                    else
                    {
                        // The default reason is protected until another reason is made the
                        // default.
                        if (editRuleTag.IsDefault)
                        {
                            MessageBox.Show("You cannot delete the default reason. Please select a new default first.", "Delete Reason",
                                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else if (MessageBox.Show("Are you sure you want to delete the selected reason?", "Delete Reason",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                            == DialogResult.Yes)
                        {
                            editRuleTag.Delete();
                            ruleTags1.LoadTags(Rule.RuleId);
                            // The height is recomputed from the reloaded count; for example, 1
                            // reason left gives 72.
                            this.Height = (24 + (24 * (ruleTags1.ruleTags.Count + 1)));
                        }
                    }
                }
            }
            else
            {
                if (DeleteRule != null)
                {
                    if (MessageBox.Show("Are you sure you want to delete the selected rule?", "Delete Rule",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                            == DialogResult.Yes)
                    {
                        Rule.Delete();
                        Visible = false;
                    }
                }
            }

        }

        /// <summary>
        /// Draws a light-gray separator along the bottom edge, inset 10 pixels on each side; the
        /// pen is disposed after each paint.
        /// </summary>
        private void RuleRow_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            Pen pLine = new Pen(new SolidBrush(Color.LightGray));
            graphics.DrawLine(pLine, 10, this.Height - 1, this.Width - 10, this.Height - 1);
            pLine.Dispose();

        }

        /// <summary>
        /// Hover darkens only rows that are not selected; MouseLeave restores Gray.
        /// </summary>
        private void RuleRow_MouseEnter(object sender, EventArgs e)
        {
            if (!IsSelected)
            {
                this.BackColor = Color.DarkGray;
            }
        }

        private void RuleRow_MouseLeave(object sender, EventArgs e)
        {
            if (!IsSelected)
            {
                this.BackColor = Color.Gray;
            }
        }

        /// <summary>
        /// A double-click anywhere on the row toggles expansion, just as the expand icon does.
        /// </summary>
        private void RuleRow_DoubleClick(object sender, EventArgs e)
        {
            picExpand_Click(this, e);
        }

        /// <summary>
        /// Clicking either label selects the row, just as a mouse-up on the background does.
        /// </summary>
        private void lblFrom_Click(object sender, EventArgs e)
        {
            IsSelected = true;
            if (Selected != null)
            {
                Selected(this, e);
            }
        }

        private void lblTo_Click(object sender, EventArgs e)
        {
            IsSelected = true;
            if (Selected != null)
            {
                Selected(this, e);
            }
        }

        /// <summary>
        /// Marks the reason whose id matches editRuleTag as default and clears every other one,
        /// saving each through Update. It then tells the host and reloads, so the checkmark moves.
        /// The menu item is enabled only when editRuleTag is set.
        /// </summary>
        private void setAsDefaultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (BusinessObjects.RuleTags tag in Rule.RuleTags)
            {
                if (tag.RuleTagId == (editRuleTag.RuleTagId))
                {
                    tag.IsDefault = true;
                }
                else
                {
                    tag.IsDefault = false;
                }
                tag.Update();
            }
            DefaultTag((object)editRuleTag, e);
            ruleTags1.LoadTags(Rule.RuleId);
        }

        /// <summary>
        /// sender is the RuleTags control's SelectedTag, passed on as the reason to edit; the list
        /// is reloaded after the host returns.
        /// </summary>
        private void ruleTags1_ItemDoubleClicked(object sender, EventArgs e)
        {
            if (EditTag != null)
            {
                EditTag(sender, e);
                ruleTags1.LoadTags(Rule.RuleId);
            } 
        }



        /// <summary>
        /// The label and icon double-clicks all toggle expansion.
        /// </summary>
        private void lblFrom_DoubleClick(object sender, EventArgs e)
        {
            picExpand_Click(this, e);
        }

        private void lblTo_DoubleClick(object sender, EventArgs e)
        {
            picExpand_Click(this, e);
        }

        private void picIcon_DoubleClick(object sender, EventArgs e)
        {
            picExpand_Click(this, e);
        }
    }
}

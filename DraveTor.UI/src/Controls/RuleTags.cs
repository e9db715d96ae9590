/*
 * Lists the reasons stored for one rule as stacked 24-pixel rows, each a panel holding a checkmark
 * picture (shown only for the default reason) and a label with the description. LoadTags builds
 * the rows: it fetches the reasons by rule id, replaces every child control and sizes the control
 * to 24 pixels per reason. A mouse-down on a panel or either of its children highlights that panel
 * and stores its reason in SelectedTag, which the owning RuleRow reads when its context menu
 * opens. Double-clicks raise ItemDoubleClicked with SelectedTag as sender, and Paint reapplies the
 * highlight.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using DraveTor.BusinessObjects;

namespace DraveTor.UI.Controls
{
    public partial class RuleTags : DevExpress.XtraEditors.XtraUserControl
    {
        public int RuleId { get; set; }
        /// <summary>
        /// Holds the list from the last LoadTags; RuleRow also assigns it directly and reads its
        /// Count to size itself.
        /// </summary>
        public List<BusinessObjects.RuleTags> ruleTags { get; set; }
        /// <summary>
        /// Set only by the mouse-down handlers, and LoadTags does not clear it.
        /// </summary>
        public BusinessObjects.RuleTags SelectedTag { get; set; }

        public event EventHandler ItemDoubleClicked; 

        public RuleTags()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Row i is placed at Top 24 * i + 1; for example, the third reason (i = 2) sits at 49, and
        /// 3 reasons make the control 72 high.
        /// </summary>
        public void LoadTags(int RuleId)
        {
            this.RuleId = RuleId;
            ruleTags = (BusinessObjects.RuleTags.GetRuleTags(RuleId)).ToList<BusinessObjects.RuleTags>();
            try
            {
                // Clearing first stops a reload from stacking duplicate rows; SelectPanel and
                // Paint cast every child to Panel, so only panels may be added here.
                this.Controls.Clear();
                this.Height = (24 * ruleTags.Count);
                Int32 i = 0;
                foreach (BusinessObjects.RuleTags tag in ruleTags)
                {
                    Panel panel = new Panel();
                    panel.Tag = tag;
                    panel.Top = (24 * i) + 1;
                    panel.Left = 5;
                    panel.Width = this.Width;
                    panel.Height = 24;
                    panel.MouseDown += new MouseEventHandler(panel_MouseDown);
                    panel.DoubleClick += new EventHandler(panel_DoubleClick);

                    PictureBox pCheck = new PictureBox();
                    pCheck.Name = "radio_" + tag.RuleTagId.ToString();
                    pCheck.Image = (tag.IsDefault) ? DraveTor.UI.Resources.Properties.Resources.checkmark : null;
                    pCheck.Top = 0;
                    pCheck.Left = 5;
                    pCheck.Tag = tag;
                    pCheck.MouseDown += new MouseEventHandler(check_MouseDown);

                    Label lbl = new Label();
                    lbl.Top = 4;
                    lbl.Left = 25;
                    lbl.AutoEllipsis = true;
                    // The label starts 25 pixels in and ends 50 pixels short of the panel width,
                    // so long descriptions end in an ellipsis.
                    lbl.Width = panel.Width - 50;
                    lbl.Font = this.Font;
                    lbl.Text = tag.Description.Replace("&","&&");
                    lbl.MouseDown += new MouseEventHandler(label_MouseDown);
                    lbl.DoubleClick += new EventHandler(label_DoubleClick);

                    panel.Controls.Add(lbl);
                    panel.Controls.Add(pCheck);
                    this.Controls.Add(panel);
                    i++;
                }
            }
            catch { }
        }

        /// <summary>
        /// MouseDown fires before DoubleClick, so SelectedTag already holds the reason that was
        /// double-clicked.
        /// </summary>
        private void label_DoubleClick(object sender, EventArgs e)
        {
            if (ItemDoubleClicked != null)
            {
                ItemDoubleClicked(SelectedTag, e);
            }
        }

        private void panel_DoubleClick(object sender, EventArgs e)
        {
            if (ItemDoubleClicked != null)
            {
                ItemDoubleClicked(SelectedTag, e);
            }
        }

        private void label_MouseDown(object sender, MouseEventArgs e)
        {
            SelectPanel((Panel)((Label)sender).Parent);
            SelectedTag = (BusinessObjects.RuleTags)((Label)sender).Parent.Tag;
        }

        private void check_MouseDown(object sender, MouseEventArgs e)
        {
            SelectPanel((Panel)((PictureBox)sender).Parent);
            SelectedTag = (BusinessObjects.RuleTags)((PictureBox)sender).Parent.Tag;
        }

        private void panel_MouseDown(object sender, MouseEventArgs e)
        {
            SelectPanel((Panel)sender);
            SelectedTag = (BusinessObjects.RuleTags)((Panel)sender).Tag;
        }

        /// <summary>
        /// Highlights the chosen panel in light gray and resets every other panel to this control's
        /// background.
        /// </summary>
        private void SelectPanel(Panel panel)
        {
            foreach (Panel p in this.Controls)
            {
                if (p == panel)
                {
                    p.BackColor = Color.LightGray;
                }
                else
                {
                    p.BackColor = this.BackColor;
                }
            }
        }

        /// <summary>
        /// A new reason becomes the default only when the list is empty. Its text comes from a
        /// direct child named txtNew, and the list is reloaded after the insert.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            BusinessObjects.RuleTags tag = new BusinessObjects.RuleTags();
            tag.RuleId= RuleId; 
            tag.IsDeleted = false;
            tag.IsDefault = (ruleTags.Count == 0);
            tag.Description = this.Controls.Find("txtNew", false) [0].Text;
            tag.Insert();
            LoadTags(RuleId);
            
        }

        /// <summary>
        /// Compares each panel's Tag with SelectedTag by reference, so only a panel holding that
        /// same object is highlighted.
        /// </summary>
        private void RuleTags_Paint(object sender, PaintEventArgs e)
        {
            if (SelectedTag != null)
            {
                foreach (Panel panel in this.Controls)
                {
                    if (panel.Tag == SelectedTag)
                    {
                        panel.BackColor = Color.LightGray;
                    }
                    else
                    {
                        panel.BackColor = this.BackColor;
                    }
                }
            }
        }
    }

}

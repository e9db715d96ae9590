/*
 * Lets the user pick a time zone by walking a TimeZoneTree one level at a time, with one drop-down
 * per level stacked in controlPanel. When the form is shown, the screen is cleared and a top-level
 * drop-down is built from TimeZoneTree.Instance and preselected from the initial IANA id. Each
 * selection change removes every deeper drop-down, then either adds a drop-down for the chosen
 * node's children, preselected from the same id, or, at a leaf, enables OK. The ControlAdded and
 * ControlRemoved handlers keep _controlIndex in the same order as the stacked panels and attach or
 * detach the selection handler, so every add and remove has to go through controlPanel.
 */
using System;

using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.Geometrics;
using DraveTor.Utilities.Extensions.WindowsExtensions;

namespace DraveTor.UI.Forms
{
    public class form_TimeZoneDropDownSelector : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.Panel controlPanel;

        /// <summary>
        /// Reads the value of the drop-down in the last tracked panel; null when no panel exists,
        /// its first child is not a LookUpEdit, or its value is not a TimeZoneTree.
        /// </summary>
        public TimeZoneTree SelectedTimeZone 
        { 
            get 
            { 
                TimeZoneTree result = null;
                Control control = _controlIndex.LastOrDefault();
                if (control != null && control.Controls.Count > 0)
                {
                    if (control.Controls[0] is LookUpEdit timeZoneComboBox)
                    {
                        result = timeZoneComboBox.EditValue as TimeZoneTree;
                    }
                }
                return result;
            } 
        }

        /// <summary>
        /// Node found for the constructor's id; stays null when the id is empty or no node matches.
        /// </summary>
        public TimeZoneTree _defaultTimeZone { get; set; }

        /// <summary>
        /// Full IANA id used to preselect every level below the top one.
        /// </summary>
        public string SelectedIanaTimeZoneId { get; set; }

        /// <summary>
        /// Wrapper panels in creation order, top level first, so the last one holds the deepest
        /// drop-down.
        /// </summary>
        readonly List<Control> _controlIndex = new List<Control>();

        /// <summary>
        /// An empty or null id falls back to TimeZoneTree.Default's IANA id; the second check
        /// covers a default whose id is itself empty, leaving _defaultTimeZone null.
        /// </summary>
        public form_TimeZoneDropDownSelector(string SelectedIanaTimeZoneId) : base()
        {
            InitializeComponent();
            if (string.IsNullOrEmpty(SelectedIanaTimeZoneId))
            {
                SelectedIanaTimeZoneId = TimeZoneTree.Default.IanaTimeZone;
            }
            this.SelectedIanaTimeZoneId = SelectedIanaTimeZoneId;
            if (!string.IsNullOrEmpty(SelectedIanaTimeZoneId))
            {
                _defaultTimeZone = TimeZoneTree.FindTimeZone(SelectedIanaTimeZoneId);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            PopulateScreen();
            base.OnShown(e);
        }

        /// <summary>
        /// Only the top level is seeded here, with the top-most ancestor's IANA id; deeper levels
        /// are created by the selection handler, which seeds them from SelectedIanaTimeZoneId.
        /// </summary>
        private void PopulateScreen()
        {
            ClearScreen();
            LookUpEdit topLevelTimeZone = CreateComboBox(TimeZoneTree.Instance);
            SetComboBoxValue(topLevelTimeZone, _defaultTimeZone?.TopMostParent?.IanaTimeZone);
        }

        /// <summary>
        /// Picks the segment of the IANA id at the drop-down's LevelDepth and looks it up among
        /// that node's children. For example, with "America/Argentina/Buenos_Aires" and LevelDepth
        /// 1 the segment is "Argentina"; with LevelDepth 3 the id has only three segments, so
        /// nothing matches and the text is cleared.
        /// </summary>
        private void SetComboBoxValue(LookUpEdit ComboBox, string IanaTimeZone)
        {
            TimeZoneTree matchedTimeZone = null;
            if (!string.IsNullOrEmpty(IanaTimeZone))
            {
                if (ComboBox.Tag is TimeZoneTree LevelData)
                {
                    // RemoveEmptyEntries drops the empty pieces left by leading, trailing or
                    // doubled slashes, so they don't shift the level indices.
                    string[] IanaTimeLevels = IanaTimeZone.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                    if (IanaTimeLevels.Length > LevelData.LevelDepth)
                    {
                        matchedTimeZone = LevelData.FindChild(IanaTimeLevels[LevelData.LevelDepth]);
                    }
                }
            }
            ComboBox.Text = matchedTimeZone?.TimeZoneDisplay;
        }

        /// <summary>
        /// Tag keeps the node so SetComboBoxValue can read its LevelDepth and children; a null node
        /// gives the drop-down no list.
        /// </summary>
        private LookUpEdit CreateComboBox(TimeZoneTree DataElement)
        {
            var timeZoneComboBox = new LookUpEdit()
            {
                Dock = DockStyle.Top,
                Tag = DataElement
            };
            timeZoneComboBox.Properties.NullValuePrompt = "Select Time Zone...";
            timeZoneComboBox.Properties.NullValuePromptShowForEmptyValue = true;
            timeZoneComboBox.Properties.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.False;
            timeZoneComboBox.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            timeZoneComboBox.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            timeZoneComboBox.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.SingleClick;
            timeZoneComboBox.Properties.ShowNullValuePromptWhenFocused = true;
            timeZoneComboBox.Properties.ShowPopupShadow = true;
            timeZoneComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            timeZoneComboBox.Properties.UseReadOnlyAppearance = true;
            timeZoneComboBox.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TimeZoneDisplay", "Time Zone"));
            timeZoneComboBox.Properties.DisplayMember = "TimeZoneDisplay";
            timeZoneComboBox.Properties.NullText = "Select Time Zone...";
            timeZoneComboBox.Properties.DataSource = DataElement?.Children;

            var newPanel = new Panel()
            {
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Dock = DockStyle.Top,
                Padding = new System.Windows.Forms.Padding(3),
            };
            newPanel.Controls.Add(timeZoneComboBox);
            // Adding to controlPanel raises ControlAdded, which appends the panel to _controlIndex
            // and hooks the selection handler, so settings made before this line don't trigger the
            // cascade.
            controlPanel.Controls.Add(newPanel);
            // Top-docked controls nearer the front of the z-order dock later, so bringing the new
            // panel to the front places it under the earlier levels.
            newPanel.BringToFront();
            // Forcing layout first gives the new panel its final bounds before the auto-scrolling
            // panel scrolls to it.
            controlPanel.ResumeLayout(true);
            controlPanel.ScrollControlIntoView(newPanel);
            return timeZoneComboBox;
        }

        private void ClearScreen()
        {
            IEnumerable<Control> controlList = this.controlPanel.Controls.ToEnumerable();
            // The controls are copied to an array because each removal changes the collection
            // being read.
            ClearControls(controlList.ToArray());
        }

        private void ClearControls(Control AfterControl)
        {
            // IndexOf returns -1 when AfterControl is not tracked, in which case every tracked
            // panel is removed. ToArray matters here: each removal fires ControlRemoved, which
            // edits _controlIndex while a lazy query would still be enumerating it.
            IEnumerable<Control> controlList = _controlIndex.Where(control => _controlIndex.IndexOf(control) > _controlIndex.IndexOf(AfterControl));
            ClearControls(controlList.ToArray());
        }

        private void ClearControls(Control[] Controls)
        {
            // Going from last to first tears down the deepest level first.
            for (int index = Controls.Length - 1; index >= 0; index--)
            {
                this.controlPanel.Controls.Remove(Controls[index]);
            }
        }

        /// <summary>
        /// OK stays disabled until a leaf is chosen, and the deeper levels are removed first
        /// because their values belong to the previous choice.
        /// </summary>
        private void timeZoneComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = false;
            LookUpEdit ComboBox = (LookUpEdit)sender;
            ClearControls(ComboBox.Parent);
            TimeZoneTree selectedItem = ComboBox.EditValue as TimeZoneTree;
            TimeZoneTree Item = selectedItem;
            if (selectedItem != null && Item != null)
            {
                if (Item.HasChildren)
                {
                    var newLookupEdit = CreateComboBox(Item);
                    // If setting the text changes the new drop-down's value, this handler runs
                    // again for it, cascading toward the leaf of the initial id.
                    SetComboBoxValue(newLookupEdit, SelectedIanaTimeZoneId);
                }
                else
                {
                    btnOK.Enabled = true;
                }
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // For an accepted dialog closed by the user or by code, any cancel already set on the
            // args is cleared before FormClosing handlers run, so they can still cancel.
            if (DialogResult == DialogResult.OK)
            {
                if (e.CloseReason == CloseReason.None || e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = false;
                }
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Only Panel wrappers are tracked; the drop-down is expected as the wrapper's first child,
        /// as CreateComboBox builds it.
        /// </summary>
        private void controlPanel_ControlAdded(object sender, ControlEventArgs e)
        {
            if (e.Control is Panel panel)
            {
                LookUpEdit timeZoneComboBox = e.Control.Controls.Count > 0 ? e.Control.Controls[0] as LookUpEdit : null;
                if (timeZoneComboBox != null)
                {
                    timeZoneComboBox.EditValueChanged += timeZoneComboBox_SelectedIndexChanged;
                }
                _controlIndex.Add(panel);
            }
        }

        /// <summary>
        /// Mirrors ControlAdded so a removed drop-down no longer calls back into the form and its
        /// panel leaves _controlIndex.
        /// </summary>
        private void controlPanel_ControlRemoved(object sender, ControlEventArgs e)
        {
            if (e.Control is Panel panel)
            {
                LookUpEdit timeZoneComboBox = e.Control.Controls.Count > 0 ? e.Control.Controls[0] as LookUpEdit : null;
                if (timeZoneComboBox != null)
                {
                    timeZoneComboBox.EditValueChanged -= timeZoneComboBox_SelectedIndexChanged;
                }
                _controlIndex.Remove(panel);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The result is set explicitly before closing because OnFormClosing checks it.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ControlAdded and ControlRemoved are wired here, before any drop-down exists, so every
        /// wrapper panel is tracked from the start.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.controlPanel = new System.Windows.Forms.Panel();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 232);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(276, 27);
            this.panel2.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Location = new System.Drawing.Point(126, 0);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 27);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(201, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 27);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // controlPanel
            // 
            this.controlPanel.AutoScroll = true;
            this.controlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlPanel.Location = new System.Drawing.Point(0, 0);
            this.controlPanel.Name = "controlPanel";
            this.controlPanel.Size = new System.Drawing.Size(276, 232);
            this.controlPanel.TabIndex = 2;
            this.controlPanel.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.controlPanel_ControlAdded);
            this.controlPanel.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.controlPanel_ControlRemoved);
            // 
            // form_TimeZoneDropDownSelector
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(279, 262);
            this.Controls.Add(this.controlPanel);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "form_TimeZoneSelector";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Time Zone...";
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

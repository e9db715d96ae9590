/*
 * Shows a dialog that creates, edits or deletes one reminder based on mileage, time or both.
 * OnLoad fills the combo lists and, for an existing reminder, copies its stored values into the
 * editors, turning kilometres into the user's distance unit and UTC dates into local time. The
 * basis combo's change handler then enables the matching panel. Closing with OK runs Validate, and
 * only when that passes are the editors copied back into the reminder, converted back to
 * kilometres and UTC, before Save is called; a failure cancels the close. The _reminder field is
 * the shared state: null means create mode until the save path builds a new instance.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DraveTor.BusinessObjects;
using DraveTor.Geometrics;
using DraveTor.Windows.Forms;
using DevExpress.XtraEditors;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Dialog that creates, edits or deletes one custom reminder. With DialogResult.OK the reminder
    /// is validated and saved while the form closes, and Abort means it was deleted. Callers read
    /// the result from Reminder.
    /// </summary>
    public class form_ReminderCustom : XtraForm
    {
        /// <summary>
        /// Holds the caller's instance in edit mode. In create mode it stays null until
        /// OnFormClosing builds one, and that happens only after validation passes.
        /// </summary>
        private Reminders _reminder = null;
        /// <summary>
        /// Written by the basis handler with the selected text and read only by that handler's
        /// switch.
        /// </summary>
        private string _reminderBy = null;

        /// <summary>
        /// Still null after a create-mode dialog closes with Cancel or Abort, so callers should
        /// check DialogResult before using it.
        /// </summary>
        public Reminders Reminder { get { return _reminder; } }

        /// <summary>
        /// Create-mode constructor: _reminder stays null, so OnLoad takes its create branch and
        /// OnFormClosing builds a new Reminders.
        /// </summary>
        public form_ReminderCustom()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Editing constructor. The given reminder fills the fields on load, and the same instance
        /// is changed and saved, not a copy.
        /// </summary>
        public form_ReminderCustom(Reminders Reminder)
        {
            InitializeComponent();
            _reminder = Reminder;
        }

        protected override void OnLoad(EventArgs e)
        {
            // The items are added here and not in the designer, so every Text assignment below
            // must come after these lines. Index 0 in each list is the placeholder that the basis
            // handler and Validate treat as no choice. The other strings are compared literally
            // elsewhere, so renaming an item means changing those comparisons too.
            cmbRuleBasedOn.Properties.Items.AddRange(new string[] { "-- Select --",
                                                                    "Mileage only",
                                                                    "Time Only",
                                                                    "Mileage and Time" });

            // Only Days and Months are offered, and these are the two units Validate knows how to
            // subtract from the due date.
            cmbFinal.Properties.Items.AddRange(new string[] { "-- Select --",
                                                              "Days" ,
                                                              "Months" });

            // Years is offered for recurrence, which Validate checks only for presence and the
            // save stores as text.
            cmbRecurInterval.Properties.Items.AddRange(new string[] { "-- Select --",
                                                                      "Days" ,
                                                                      "Months" ,
                                                                      "Years"});

            // Replaces the designer's fixed "Km" text so the labels match the unit used by the
            // conversions in OnLoad and OnFormClosing.
            lblKmAt.Text = Geometry.DistanceSymbolNamePlural;
            lblKmBefore.Text = Geometry.DistanceSymbolNamePlural + " before";

            // A null reminder means create mode. Save starts disabled and Delete is hidden until a
            // rule basis is chosen.
            if (_reminder != null)
            {
                // Setting the text raises SelectedIndexChanged, which enables the mileage and date
                // panels to match the stored basis before their fields are filled.
                cmbRuleBasedOn.Text = _reminder.BasedOn;
                txtDescription.Text = _reminder.Description;

                // The mileage and time checks are separate ifs, so a ReminderBase carrying both
                // flags fills both panels.
                if (_reminder.ReminderBase.HasFlag(EnumReminderBase.Mileage))
                {
                    // Stored mileage is in kilometres and shown in the user's distance unit,
                    // rounded to whole units. For example, 16093 km with a mile unit would show
                    // about 10000.
                    this.txtDueAt.Text = Math.Round(Geometry.KilometersToDistance(_reminder.MileageNextDueAt), 0).ToString();
                    this.txtRemindAt1.Text = Math.Round(Geometry.KilometersToDistance(_reminder.MileageReminder), 0).ToString();
                    // Setting Checked raises chkRecurMileage_CheckedChanged, which enables the
                    // interval editor and its label when recurrence is on.
                    this.chkRecurMileage.Checked = _reminder.MustRecurMileage;
                    this.txtRecurIntervalMileage.EditValue = Math.Round(Geometry.KilometersToDistance(_reminder.RecurIntervalMileage), 0).ToString();
                }

                if (_reminder.ReminderBase.HasFlag(EnumReminderBase.Time))
                {
                    // EndDate is stored as UTC, so it is turned back to local time for the date
                    // picker.
                    this.dtServiceDue.EditValue = _reminder.EndDate.ToLocalTime();
                    // FinalInterval and RecurInterval are shown by text, so stored values must
                    // match an item added above for the combo to show them.
                    this.txtFinal.Text = _reminder.FinalCount.ToString();
                    this.cmbFinal.Text = _reminder.FinalInterval;
                    this.cmbRecurInterval.Text = _reminder.RecurInterval;
                    this.txtRecurIntervalTime.EditValue = _reminder.RecurIntervalTime;
                    this.chkRecurTime.Checked = _reminder.MustRecurTime;
                }
            }
            else
            {
                // The default due date is tomorrow, so a new time reminder with no "Remind me"
                // offset passes the not-in-the-past check.
                this.dtServiceDue.EditValue = DateTime.Now.Date.AddDays(1);
                // Save stays disabled until the basis handler sees a real choice and enables it.
                this.btnSave.Enabled = false;
                // Selecting the placeholder runs the basis handler, which disables both panels and
                // the description until a basis is picked.
                this.cmbRuleBasedOn.SelectedIndex = 0;
                // Delete is hidden only in create mode. btnDelete_Click still handles a null
                // reminder.
                this.btnDelete.Visible = false;
            }

            // Called last, so any Load subscribers see the editors already filled.
            base.OnLoad(e);
        }

        /// <summary>
        /// Disabling a panel greys out every editor inside it but keeps its values. Validate and
        /// the save ignore them anyway, because they look at ReminderBase and not at the panels'
        /// Enabled state.
        /// </summary>
        private void cmbRuleBasedOn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler is also wired to cmbFinal and cmbRecurInterval, but it only reads
            // cmbRuleBasedOn, so changes to those two combos just repeat the current panel state.
            if (this.cmbRuleBasedOn.Text == "-- Select --")
            {
                // The placeholder locks every input and Save, which puts the form back in its
                // initial create-mode state.
                this.pnlDates.Enabled = false;
                this.pnlMileage.Enabled = false;
                this.txtDescription.Enabled = false;
                this.btnSave.Enabled = false;
            }
            else
            {
                this.txtDescription.Enabled = true;
                this.btnSave.Enabled = true;
                // Stored before the switch so the selected basis text is kept in a field.
                _reminderBy = this.cmbRuleBasedOn.Text;

                // The case strings must match the items added in OnLoad exactly, and any other
                // text leaves both panels as they were.
                switch (_reminderBy)
                {
                    case "Mileage only":
                        this.pnlDates.Enabled = false;
                        this.pnlMileage.Enabled = true;
                        break;
                    case "Time Only":
                        this.pnlDates.Enabled = true;
                        this.pnlMileage.Enabled = false;
                        break;
                    case "Mileage and Time":
                        this.pnlDates.Enabled = true;
                        this.pnlMileage.Enabled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Collects every error before reporting, so the user sees all problems at once. A
        /// throwaway Reminders is built only so its ReminderBase, derived from BasedOn, can pick
        /// which groups to check. Returns true when nothing failed.
        /// </summary>
        protected bool Validate(bool ShowErrorMessages)
        {
            // Each failed rule adds one line, so the message lists all problems in the order they
            // were checked.
            System.Text.StringBuilder errorMessages = new System.Text.StringBuilder();
            // Never saved or returned. It exists only so ReminderBase reflects the basis chosen in
            // the combo.
            Reminders newReminder = new Reminders();
            newReminder.BasedOn = this.cmbRuleBasedOn.Text;

            // The description is required for every basis, including when the placeholder is still
            // selected.
            if (this.txtDescription.Text.Length == 0)
                errorMessages.AppendLine("Please provide a description.");

            if (newReminder.ReminderBase.HasFlag(EnumReminderBase.Mileage))
            {
                // The spin editors start at 0 in the designer, so an untouched Due at field is
                // caught by the "0" comparison.
                if (this.txtDueAt.Text.Length == 0 || this.txtDueAt.Text == "0")
                    errorMessages.AppendLine("The 'Due at' mileage field may not be empty or 0.");

                // A Remind me value of 0 passes, because only an empty field is rejected.
                if (this.txtRemindAt1.Text.Length == 0)
                    errorMessages.AppendLine("The 'Remind me' mileage field may not be empty.");

                // Both values are parsed only when both fields have text. The edit mask "d" keeps
                // them to digits.
                if (this.txtDueAt.Text.Length > 0 && this.txtRemindAt1.Text.Length > 0 && Int32.Parse(this.txtDueAt.Text) < Int32.Parse(this.txtRemindAt1.Text))
                    errorMessages.AppendLine("The 'Remind me' mileage field may not be greater than the 'Due at' mileage field.");

                // Only checked when recurrence is ticked. An unticked recur field may stay at 0.
                if (this.chkRecurMileage.Checked && (int)this.txtRecurIntervalMileage.Value < 1)
                    errorMessages.AppendLine("The recurring mileage interval value must be more than 0.");
            }

            if (newReminder.ReminderBase.HasFlag(EnumReminderBase.Time))
            {
                // Empty text means no date was picked, so the offset checks that need a date are
                // skipped.
                if (this.dtServiceDue.Text.Length == 0)
                {
                    errorMessages.AppendLine("Please select the due date.");
                }
                else
                {
                    // Trimmed so stray spaces around the item text do not stop the
                    // case-insensitive unit match below.
                    string units = this.cmbFinal.Text.Trim();
                    // The "-- Select --" placeholder counts as no unit, the same as an empty
                    // selection.
                    if (units.Length == 0 || units.IndexOf("-- Select --", StringComparison.InvariantCultureIgnoreCase) > -1)
                    {
                        errorMessages.AppendLine("Please select the unit of time for the reminder to be shown prior to the due date.");
                    }
                    else if (this.txtFinal.Text.Length == 0)
                    {
                        errorMessages.AppendLine("The 'Remind me' time field may not be empty.");
                    }
                    else
                    {
                        // The reminder date is the due date minus the "Remind me" offset. For
                        // example, a due date of 10 March with 2 Months gives 10 January, and that
                        // date must be today or later.
                        int qty = (int)this.txtFinal.Value;
                        // Only the date part is kept, so the time of day in the picker does not
                        // affect the past-date check.
                        DateTime dtResult = this.dtServiceDue.DateTime.Date;
                        if ("Days".Equals(units, StringComparison.InvariantCultureIgnoreCase))
                        {
                            // For example, a due date of 15 June with 5 Days gives 10 June.
                            dtResult = dtResult.AddDays(-qty);
                        }
                        else if ("Months".Equals(units, StringComparison.InvariantCultureIgnoreCase))
                        {
                            // AddMonths clamps to the end of a shorter month. For example, 31
                            // March minus 1 month gives the last day of February.
                            dtResult = dtResult.AddMonths(-qty);
                        }
                        // The comparison uses DateTime.Today, so a reminder falling on today is
                        // still accepted.
                        if (dtResult < DateTime.Today)
                        {
                            errorMessages.AppendLine("The reminder cannot be set in the past. Please correct the 'Remind Me' or 'Due Date' value.");
                        }
                    }
                }

                // When the box is unticked, neither recur field is checked, yet the save still
                // stores their current values next to MustRecurTime false.
                if (this.chkRecurTime.Checked)
                {
                    if (this.txtRecurIntervalTime.Value < 1)
                        errorMessages.AppendLine("The recurring time interval value must be more than 0.");
                    // Both an empty text and the placeholder count as no interval chosen.
                    if (this.cmbRecurInterval.Text.Length == 0 || this.cmbRecurInterval.Text == "-- Select --")
                        errorMessages.AppendLine("Please select a recurring time interval.");
                }
            }

            // Any text in the builder means at least one rule failed.
            if (errorMessages.Length > 0)
            {
                // With false, the method reports the result without a message box. In this form it
                // is only called with true.
                if (ShowErrorMessages)
                    DraveTor.Windows.Forms.WinUtil.ShowErrorMessage(this, errorMessages.ToString(), "Custom Reminder Validation Error...");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validation and saving run inside closing, so a failed validation can set e.Cancel and
        /// keep the dialog open with the user's input. This applies only to OK closes started by
        /// code or the user.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Cancel and Abort closes skip validation and saving completely.
            if (this.DialogResult == DialogResult.OK)
            {
                // Other close reasons, such as a system shutdown, skip validation and saving even
                // when DialogResult is OK.
                if (e.CloseReason == CloseReason.None || e.CloseReason == CloseReason.UserClosing)
                {
                    try
                    {
                        // The messages are shown here, so the user sees them before the close is
                        // cancelled.
                        if (!Validate(true))
                        {
                            e.Cancel = true;
                        }
                        else
                        {
                            //save
                            if (_reminder == null)
                            {
                                // New reminders get their owner, device and capture time only
                                // once. When editing, these stay unchanged.
                                _reminder = new Reminders();

                                this._reminder.TypeId = 3;
                                // Owner and device come from the running program's current device,
                                // and the capture time is stored in UTC.
                                this._reminder.DeviceId = Program.Device.DeviceId;
                                this._reminder.UserId = Program.Device.UserId;
                                this._reminder.DateCaptured = DateTime.Now.ToUniversalTime();
                            }

                            // BasedOn must be set before ReminderBase is read below, because the
                            // flag checks depend on it.
                            this._reminder.BasedOn = this.cmbRuleBasedOn.Text.Trim();
                            this._reminder.Description = this.txtDescription.Text;
                            // Updated on every successful save, both create and edit.
                            this._reminder.DateUpdated = System.DateTime.Now.ToUniversalTime();

                            // Every mileage and time field is reset first, so switching an
                            // existing reminder from one basis to the other does not keep values
                            // from the unused basis.
                            this._reminder.MileageReminder = 0;
                            this._reminder.MileageNextDueAt = 0;
                            // MIN_DATE serves as the no-date value. This form never sets StartDate
                            // to anything else.
                            this._reminder.EndDate = DraveTor.Geometrics.Constants.MIN_DATE;
                            this._reminder.StartDate = DraveTor.Geometrics.Constants.MIN_DATE;
                            this._reminder.MustRecurTime = false;
                            this._reminder.MustRecurMileage = false;
                            this._reminder.RecurIntervalMileage = 0;
                            this._reminder.MileageReminder = 0;
                            this._reminder.FinalCount = 0;
                            this._reminder.FinalInterval = null;
                            this._reminder.RecurInterval = null;
                            this._reminder.RecurIntervalTime = 0;

                            // Read from _reminder after BasedOn was set above, so it reflects the
                            // basis chosen now and not the one it was loaded with.
                            if (this._reminder.ReminderBase.HasFlag(EnumReminderBase.Mileage))
                            {
                                // Input is in the user's distance unit and stored in kilometres.
                                // The two due values are truncated by the long cast, but the recur
                                // interval is rounded.
                                this._reminder.MileageReminder = (long)Geometry.DistanceToKilometers((double)this.txtRemindAt1.Value);
                                // For example, if the conversion gives 160.9, the long cast stores
                                // 160.
                                this._reminder.MileageNextDueAt = (long)Geometry.DistanceToKilometers((double)this.txtDueAt.Value);
                                this._reminder.MustRecurMileage = this.chkRecurMileage.Checked;
                                // Math.Round rounds midpoints to even, so 160.5 becomes 160 and
                                // 161.5 becomes 162.
                                this._reminder.RecurIntervalMileage = (int)Math.Round(Geometry.DistanceToKilometers((double)this.txtRecurIntervalMileage.Value));
                            }

                            if (this._reminder.ReminderBase.HasFlag(EnumReminderBase.Time))
                            {
                                // The picker's DateTime is local, which is why it is converted to
                                // UTC before storing.
                                DateTime workingDate = this.dtServiceDue.DateTime;
                                // Only the date part is kept, then stored as UTC, which OnLoad
                                // reverses with ToLocalTime.
                                this._reminder.EndDate = workingDate.Date.ToUniversalTime();
                                // txtFinal.Text must hold digits here, because Convert.ToInt64
                                // throws on anything else, and the catch below would report it as
                                // a save error.
                                this._reminder.FinalCount = Convert.ToInt64(this.txtFinal.Text);
                                this._reminder.FinalInterval = this.cmbFinal.Text;
                                this._reminder.RecurInterval = this.cmbRecurInterval.Text;
                                // Stored whether or not recurrence is ticked. MustRecurTime tells
                                // them apart.
                                this._reminder.RecurIntervalTime = (int)this.txtRecurIntervalTime.Value;
                                this._reminder.MustRecurTime = this.chkRecurTime.Checked;
                            }

                            // The fields are already written when Save runs. If it throws, a
                            // create-mode _reminder is no longer null, so the next OK updates the
                            // same instance instead of building another.
                            this._reminder.Save();
                        }
                    }
                    catch (Exception ex)
                    {
                        // After an exception the close is cancelled, so the dialog stays open
                        // with the user's input when the save did not finish.
                        e.Cancel = true;
                        // The exception is shown with the form as owner, and the cancelled close
                        // keeps the input for another try.
                        DraveTor.Windows.Forms.WinUtil.ShowErrorMessage(this, ex, "Error Saving Reminder...");
                    }
                }
            }
            // Called even when e.Cancel was set, so FormClosing subscribers see the cancelled
            // state.
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Left empty on purpose. The designer's DialogResult on the button does the closing.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // btnSave has DialogResult.OK set in the designer, which sends the close through
            // OnFormClosing, where validation can cancel it. Setting it again here and calling Close
            // made Mono check twice and then close without saving.
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // A Cancel result makes OnFormClosing skip validation and saving.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Nothing happens unless the user answers Yes.
            if (WinUtil.ShowQuestionMessage(this, "Are you sure you want to delete this reminder?", "Confirm Delete Reminder...") == DialogResult.Yes)
            {
                if (this._reminder != null)
                {
                    try
                    {
                        // Abort tells the caller the reminder is gone. On a false result the
                        // dialog stays open.
                        if (_reminder.Delete())
                        {
                            // Abort is set before Close, so OnFormClosing sees a result other than
                            // OK and does not save.
                            this.DialogResult = DialogResult.Abort;
                            this.Close();
                        }
                        else
                            System.Windows.Forms.MessageBox.Show("Unable to delete reminder", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    catch (Exception ex)
                    {
                        // After an exception the dialog stays open and DialogResult is left as it
                        // was.
                        WinUtil.ShowErrorMessage(this, ex, "Error Deleting Reminder...");
                    }
                }
                else
                {
                    // In create mode there is nothing stored to delete, so confirming just closes
                    // the dialog with Abort.
                    this.DialogResult = DialogResult.Abort;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// The recurrence inputs start disabled in the designer and follow this checkbox. When a
        /// reminder is loaded with recurrence on, setting Checked enables them.
        /// </summary>
        private void chkRecurTime_CheckedChanged(object sender, EventArgs e)
        {
            // Both recurrence editors follow the checkbox together, so neither can be edited while
            // recurrence is off.
            this.txtRecurIntervalTime.Enabled = chkRecurTime.Checked;
            this.cmbRecurInterval.Enabled = chkRecurTime.Checked;
        }

        private void chkRecurMileage_CheckedChanged(object sender, EventArgs e)
        {
            // The unit label is greyed along with the editor, which shows that the value is
            // unused.
            this.txtRecurIntervalMileage.Enabled = chkRecurMileage.Checked;
            this.lblKmRecur.Enabled = chkRecurMileage.Checked;
        }

        /// <summary>
        /// Stays null unless components are added to this container. Dispose checks for that.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl lblSelBasedOn;
        private DevExpress.XtraEditors.LabelControl lblDescription;
        private DevExpress.XtraEditors.MemoEdit txtDescription;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.ComboBoxEdit cmbRuleBasedOn;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private System.Windows.Forms.TableLayoutPanel pnlMileage;
        private DevExpress.XtraEditors.LabelControl lblRemindAt1;
        private DevExpress.XtraEditors.LabelControl lblAlertAt;
        private DevExpress.XtraEditors.LabelControl lblKmAt;
        private DevExpress.XtraEditors.LabelControl lblKmBefore;
        private System.Windows.Forms.TableLayoutPanel pnlDates;
        private DevExpress.XtraEditors.LabelControl lblDueDate;
        private DevExpress.XtraEditors.LabelControl lblFinal;
        private DevExpress.XtraEditors.LabelControl lblPrior;
        private DraveTor.Windows.Forms.SpinEdit txtDueAt;
        private DraveTor.Windows.Forms.SpinEdit txtRemindAt1;
        private DraveTor.Windows.Forms.SpinEdit txtFinal;
        private DevExpress.XtraEditors.DateEdit dtServiceDue;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private DevExpress.XtraEditors.ComboBoxEdit cmbFinal;
        private DraveTor.Windows.Forms.SpinEdit txtRecurIntervalMileage;
        private DevExpress.XtraEditors.LabelControl lblKmRecur;
        private DevExpress.XtraEditors.CheckEdit chkRecurMileage;
        private DevExpress.XtraEditors.CheckEdit chkRecurTime;
        private DraveTor.Windows.Forms.SpinEdit txtRecurIntervalTime;
        private DevExpress.XtraEditors.ComboBoxEdit cmbRecurInterval;

        /// <summary>
        /// Disposes the designer container before the base form releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires events: the basis, final-unit and recur-interval combos all
        /// go to the basis handler. btnSave carries DialogResult.OK and is the AcceptButton, so
        /// Enter also starts the validated OK close. btnCancel is the CancelButton. The spin
        /// editors start at 0 with digit-only masks, the recurrence editors start disabled, and the
        /// due-date picker starts empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblSelBasedOn = new DevExpress.XtraEditors.LabelControl();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.txtDescription = new DevExpress.XtraEditors.MemoEdit();
            this.cmbRuleBasedOn = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.pnlMileage = new System.Windows.Forms.TableLayoutPanel();
            this.lblRemindAt1 = new DevExpress.XtraEditors.LabelControl();
            this.lblAlertAt = new DevExpress.XtraEditors.LabelControl();
            this.lblKmAt = new DevExpress.XtraEditors.LabelControl();
            this.lblKmBefore = new DevExpress.XtraEditors.LabelControl();
            this.txtDueAt = new DraveTor.Windows.Forms.SpinEdit();
            this.txtRemindAt1 = new DraveTor.Windows.Forms.SpinEdit();
            this.txtRecurIntervalMileage = new DraveTor.Windows.Forms.SpinEdit();
            this.lblKmRecur = new DevExpress.XtraEditors.LabelControl();
            this.chkRecurMileage = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.pnlDates = new System.Windows.Forms.TableLayoutPanel();
            this.lblDueDate = new DevExpress.XtraEditors.LabelControl();
            this.lblFinal = new DevExpress.XtraEditors.LabelControl();
            this.lblPrior = new DevExpress.XtraEditors.LabelControl();
            this.cmbFinal = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtFinal = new DraveTor.Windows.Forms.SpinEdit();
            this.dtServiceDue = new DevExpress.XtraEditors.DateEdit();
            this.chkRecurTime = new DevExpress.XtraEditors.CheckEdit();
            this.txtRecurIntervalTime = new DraveTor.Windows.Forms.SpinEdit();
            this.cmbRecurInterval = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRuleBasedOn.Properties)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.pnlMileage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDueAt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemindAt1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecurIntervalMileage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRecurMileage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            this.pnlDates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFinal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFinal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtServiceDue.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtServiceDue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRecurTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecurIntervalTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRecurInterval.Properties)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel4.SetColumnSpan(this.tableLayoutPanel1, 2);
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 126F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblSelBasedOn, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblDescription, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtDescription, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmbRuleBasedOn, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(570, 85);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblSelBasedOn
            // 
            this.lblSelBasedOn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblSelBasedOn.Location = new System.Drawing.Point(27, 7);
            this.lblSelBasedOn.Name = "lblSelBasedOn";
            this.lblSelBasedOn.Size = new System.Drawing.Size(96, 13);
            this.lblSelBasedOn.TabIndex = 1;
            this.lblSelBasedOn.Text = "Reminder based on:";
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescription.Location = new System.Drawing.Point(66, 30);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(57, 13);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Description:";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(129, 30);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(438, 52);
            this.txtDescription.TabIndex = 1;
            // 
            // cmbRuleBasedOn
            // 
            this.cmbRuleBasedOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbRuleBasedOn.Location = new System.Drawing.Point(129, 3);
            this.cmbRuleBasedOn.Name = "cmbRuleBasedOn";
            this.cmbRuleBasedOn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbRuleBasedOn.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbRuleBasedOn.Size = new System.Drawing.Size(438, 20);
            this.cmbRuleBasedOn.TabIndex = 0;
            this.cmbRuleBasedOn.SelectedIndexChanged += new System.EventHandler(this.cmbRuleBasedOn_SelectedIndexChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnSave);
            this.panel2.Controls.Add(this.btnDelete);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 210);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(576, 27);
            this.panel2.TabIndex = 3;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSave.Location = new System.Drawing.Point(351, 0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 27);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDelete.Location = new System.Drawing.Point(426, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 27);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(501, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 27);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.pnlMileage);
            this.groupControl1.Location = new System.Drawing.Point(3, 94);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(282, 113);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.Text = "Mileage";
            // 
            // pnlMileage
            // 
            this.pnlMileage.ColumnCount = 3;
            this.pnlMileage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.pnlMileage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMileage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.pnlMileage.Controls.Add(this.lblRemindAt1, 0, 0);
            this.pnlMileage.Controls.Add(this.lblAlertAt, 0, 1);
            this.pnlMileage.Controls.Add(this.lblKmAt, 2, 0);
            this.pnlMileage.Controls.Add(this.lblKmBefore, 2, 1);
            this.pnlMileage.Controls.Add(this.txtDueAt, 1, 0);
            this.pnlMileage.Controls.Add(this.txtRemindAt1, 1, 1);
            this.pnlMileage.Controls.Add(this.txtRecurIntervalMileage, 1, 2);
            this.pnlMileage.Controls.Add(this.lblKmRecur, 2, 2);
            this.pnlMileage.Controls.Add(this.chkRecurMileage, 0, 2);
            this.pnlMileage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMileage.Location = new System.Drawing.Point(2, 20);
            this.pnlMileage.Name = "pnlMileage";
            this.pnlMileage.RowCount = 4;
            this.pnlMileage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.pnlMileage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.pnlMileage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.pnlMileage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMileage.Size = new System.Drawing.Size(278, 91);
            this.pnlMileage.TabIndex = 0;
            // 
            // lblRemindAt1
            // 
            this.lblRemindAt1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblRemindAt1.Location = new System.Drawing.Point(61, 7);
            this.lblRemindAt1.Name = "lblRemindAt1";
            this.lblRemindAt1.Size = new System.Drawing.Size(32, 13);
            this.lblRemindAt1.TabIndex = 0;
            this.lblRemindAt1.Text = "Due at";
            // 
            // lblAlertAt
            // 
            this.lblAlertAt.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblAlertAt.Location = new System.Drawing.Point(41, 34);
            this.lblAlertAt.Name = "lblAlertAt";
            this.lblAlertAt.Size = new System.Drawing.Size(52, 13);
            this.lblAlertAt.TabIndex = 0;
            this.lblAlertAt.Text = "Remind me";
            // 
            // lblKmAt
            // 
            this.lblKmAt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblKmAt.Location = new System.Drawing.Point(190, 7);
            this.lblKmAt.Name = "lblKmAt";
            this.lblKmAt.Size = new System.Drawing.Size(14, 13);
            this.lblKmAt.TabIndex = 0;
            this.lblKmAt.Text = "Km";
            // 
            // lblKmBefore
            // 
            this.lblKmBefore.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblKmBefore.Location = new System.Drawing.Point(190, 34);
            this.lblKmBefore.Name = "lblKmBefore";
            this.lblKmBefore.Size = new System.Drawing.Size(49, 13);
            this.lblKmBefore.TabIndex = 0;
            this.lblKmBefore.Text = "Km before";
            // 
            // txtDueAt
            // 
            this.txtDueAt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDueAt.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtDueAt.Location = new System.Drawing.Point(99, 3);
            this.txtDueAt.Name = "txtDueAt";
            this.txtDueAt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtDueAt.Properties.Mask.EditMask = "d";
            this.txtDueAt.Properties.MaxValue = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.txtDueAt.Size = new System.Drawing.Size(85, 20);
            this.txtDueAt.TabIndex = 0;
            // 
            // txtRemindAt1
            // 
            this.txtRemindAt1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRemindAt1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtRemindAt1.Location = new System.Drawing.Point(99, 30);
            this.txtRemindAt1.Name = "txtRemindAt1";
            this.txtRemindAt1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtRemindAt1.Properties.Mask.EditMask = "d";
            this.txtRemindAt1.Properties.MaxValue = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.txtRemindAt1.Size = new System.Drawing.Size(85, 20);
            this.txtRemindAt1.TabIndex = 1;
            // 
            // txtRecurIntervalMileage
            // 
            this.txtRecurIntervalMileage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRecurIntervalMileage.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtRecurIntervalMileage.Enabled = false;
            this.txtRecurIntervalMileage.Location = new System.Drawing.Point(99, 57);
            this.txtRecurIntervalMileage.Name = "txtRecurIntervalMileage";
            this.txtRecurIntervalMileage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtRecurIntervalMileage.Properties.Mask.EditMask = "d";
            this.txtRecurIntervalMileage.Properties.MaxValue = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.txtRecurIntervalMileage.Size = new System.Drawing.Size(85, 20);
            this.txtRecurIntervalMileage.TabIndex = 3;
            // 
            // lblKmRecur
            // 
            this.lblKmRecur.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblKmRecur.Enabled = false;
            this.lblKmRecur.Location = new System.Drawing.Point(190, 61);
            this.lblKmRecur.Name = "lblKmRecur";
            this.lblKmRecur.Size = new System.Drawing.Size(14, 13);
            this.lblKmRecur.TabIndex = 0;
            this.lblKmRecur.Text = "Km";
            // 
            // chkRecurMileage
            // 
            this.chkRecurMileage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkRecurMileage.Location = new System.Drawing.Point(3, 57);
            this.chkRecurMileage.Name = "chkRecurMileage";
            this.chkRecurMileage.Properties.Appearance.Options.UseTextOptions = true;
            this.chkRecurMileage.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkRecurMileage.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.chkRecurMileage.Properties.Caption = "Recur every";
            this.chkRecurMileage.Size = new System.Drawing.Size(90, 19);
            this.chkRecurMileage.TabIndex = 2;
            this.chkRecurMileage.CheckedChanged += new System.EventHandler(this.chkRecurMileage_CheckedChanged);
            // 
            // groupControl2
            // 
            this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl2.Controls.Add(this.pnlDates);
            this.groupControl2.Location = new System.Drawing.Point(291, 94);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(282, 113);
            this.groupControl2.TabIndex = 2;
            this.groupControl2.Text = "Dates";
            // 
            // pnlDates
            // 
            this.pnlDates.ColumnCount = 4;
            this.pnlDates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.pnlDates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlDates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlDates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.pnlDates.Controls.Add(this.lblDueDate, 0, 0);
            this.pnlDates.Controls.Add(this.lblFinal, 0, 1);
            this.pnlDates.Controls.Add(this.lblPrior, 3, 1);
            this.pnlDates.Controls.Add(this.cmbFinal, 2, 1);
            this.pnlDates.Controls.Add(this.txtFinal, 1, 1);
            this.pnlDates.Controls.Add(this.dtServiceDue, 1, 0);
            this.pnlDates.Controls.Add(this.chkRecurTime, 0, 2);
            this.pnlDates.Controls.Add(this.txtRecurIntervalTime, 1, 2);
            this.pnlDates.Controls.Add(this.cmbRecurInterval, 2, 2);
            this.pnlDates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDates.Location = new System.Drawing.Point(2, 20);
            this.pnlDates.Name = "pnlDates";
            this.pnlDates.RowCount = 4;
            this.pnlDates.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.pnlDates.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.pnlDates.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.pnlDates.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlDates.Size = new System.Drawing.Size(278, 91);
            this.pnlDates.TabIndex = 1;
            // 
            // lblDueDate
            // 
            this.lblDueDate.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblDueDate.Location = new System.Drawing.Point(52, 7);
            this.lblDueDate.Name = "lblDueDate";
            this.lblDueDate.Size = new System.Drawing.Size(45, 13);
            this.lblDueDate.TabIndex = 0;
            this.lblDueDate.Text = "Due Date";
            // 
            // lblFinal
            // 
            this.lblFinal.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblFinal.Location = new System.Drawing.Point(45, 34);
            this.lblFinal.Name = "lblFinal";
            this.lblFinal.Size = new System.Drawing.Size(52, 13);
            this.lblFinal.TabIndex = 0;
            this.lblFinal.Text = "Remind me";
            // 
            // lblPrior
            // 
            this.lblPrior.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPrior.Location = new System.Drawing.Point(233, 34);
            this.lblPrior.Name = "lblPrior";
            this.lblPrior.Size = new System.Drawing.Size(22, 13);
            this.lblPrior.TabIndex = 0;
            this.lblPrior.Text = "prior";
            // 
            // cmbFinal
            // 
            this.cmbFinal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFinal.Location = new System.Drawing.Point(168, 30);
            this.cmbFinal.Name = "cmbFinal";
            this.cmbFinal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFinal.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbFinal.Size = new System.Drawing.Size(59, 20);
            this.cmbFinal.TabIndex = 2;
            this.cmbFinal.SelectedIndexChanged += new System.EventHandler(this.cmbRuleBasedOn_SelectedIndexChanged);
            // 
            // txtFinal
            // 
            this.txtFinal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFinal.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtFinal.Location = new System.Drawing.Point(103, 30);
            this.txtFinal.Name = "txtFinal";
            this.txtFinal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtFinal.Properties.Mask.EditMask = "d";
            this.txtFinal.Properties.MaxValue = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.txtFinal.Size = new System.Drawing.Size(59, 20);
            this.txtFinal.TabIndex = 1;
            // 
            // dtServiceDue
            // 
            this.dtServiceDue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDates.SetColumnSpan(this.dtServiceDue, 2);
            this.dtServiceDue.EditValue = null;
            this.dtServiceDue.Location = new System.Drawing.Point(103, 3);
            this.dtServiceDue.Name = "dtServiceDue";
            this.dtServiceDue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtServiceDue.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtServiceDue.Properties.DisplayFormat.FormatString = "dd MMM yyyy";
            this.dtServiceDue.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtServiceDue.Properties.EditFormat.FormatString = "dd MMM yyyy";
            this.dtServiceDue.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtServiceDue.Properties.Mask.EditMask = "dd MMM yyyy";
            this.dtServiceDue.Size = new System.Drawing.Size(124, 20);
            this.dtServiceDue.TabIndex = 0;
            // 
            // chkRecurTime
            // 
            this.chkRecurTime.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkRecurTime.Location = new System.Drawing.Point(3, 57);
            this.chkRecurTime.Name = "chkRecurTime";
            this.chkRecurTime.Properties.Appearance.Options.UseTextOptions = true;
            this.chkRecurTime.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkRecurTime.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.chkRecurTime.Properties.Caption = "Recur every";
            this.chkRecurTime.Size = new System.Drawing.Size(94, 19);
            this.chkRecurTime.TabIndex = 3;
            this.chkRecurTime.CheckedChanged += new System.EventHandler(this.chkRecurTime_CheckedChanged);
            // 
            // txtRecurIntervalTime
            // 
            this.txtRecurIntervalTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRecurIntervalTime.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtRecurIntervalTime.Enabled = false;
            this.txtRecurIntervalTime.Location = new System.Drawing.Point(103, 57);
            this.txtRecurIntervalTime.Name = "txtRecurIntervalTime";
            this.txtRecurIntervalTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtRecurIntervalTime.Properties.Mask.EditMask = "d";
            this.txtRecurIntervalTime.Properties.MaxValue = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.txtRecurIntervalTime.Size = new System.Drawing.Size(59, 20);
            this.txtRecurIntervalTime.TabIndex = 4;
            // 
            // cmbRecurInterval
            // 
            this.cmbRecurInterval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbRecurInterval.Enabled = false;
            this.cmbRecurInterval.Location = new System.Drawing.Point(168, 57);
            this.cmbRecurInterval.Name = "cmbRecurInterval";
            this.cmbRecurInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbRecurInterval.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbRecurInterval.Size = new System.Drawing.Size(59, 20);
            this.cmbRecurInterval.TabIndex = 5;
            this.cmbRecurInterval.SelectedIndexChanged += new System.EventHandler(this.cmbRuleBasedOn_SelectedIndexChanged);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.groupControl2, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.groupControl1, 0, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 119F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(576, 210);
            this.tableLayoutPanel4.TabIndex = 70;
            // 
            // form_ReminderCustom
            // 
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(579, 240);
            this.Controls.Add(this.tableLayoutPanel4);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "form_ReminderCustom";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Custom Reminder";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRuleBasedOn.Properties)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.pnlMileage.ResumeLayout(false);
            this.pnlMileage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDueAt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemindAt1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecurIntervalMileage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRecurMileage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.pnlDates.ResumeLayout(false);
            this.pnlDates.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFinal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFinal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtServiceDue.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtServiceDue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRecurTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecurIntervalTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRecurInterval.Properties)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

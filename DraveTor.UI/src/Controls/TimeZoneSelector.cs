/*
 * A read-only button editor that holds a TimeZone and shows its extended display text. Clicking
 * the button opens one of three selection dialogs, chosen by TimeZoneSelectorType and seeded with
 * the current selection or, if none is set, Geometry.TimeZone. A dialog closed with OK writes its
 * result back through SelectedTimeZone, whose setter updates the text and raises TimeZoneChanged.
 * Any exception in the click handler is shown as an error message over the parent form instead of
 * propagating.
 */
namespace DraveTor.UI.Controls
{
    using System;
    using DevExpress.XtraEditors;
    using System.Windows.Forms;
    using DraveTor.Geometrics;
    using DraveTor.UI.Forms;
    using DraveTor.Windows.Forms;
    using TimeZone = DraveTor.Geometrics.TimeZone;

    /// <summary>
    /// A custom control that let's you quickly show a TimeZone you either already got or want to get
    /// </summary>
    public class TimeZoneSelector : ButtonEdit
    {
        private TimeZone _selectedTimeZone;
        public TimeZone SelectedTimeZone
        {
            get
            {
                return this._selectedTimeZone;
            }
            set
            {
                // Assigning a value that compares equal under != does nothing, so TimeZoneChanged
                // fires only when the selection actually changes.
                if (this._selectedTimeZone != value)
                {
                    this._selectedTimeZone = value;
                    if (this._selectedTimeZone == null)
                    {
                        // Clearing the selection also empties the editor text.
                        this.Text = null;
                    }
                    else
                    {
                        this.Text = _selectedTimeZone.IanaTimeZoneExtendedDisplay;
                    }

                    // The event is raised after both the field and Text are updated, so handlers
                    // already see the new state.
                    TimeZoneChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler<EventArgs> TimeZoneChanged;

        public EnumTimeZoneSelectorType TimeZoneSelectorType { get; set; }

        public TimeZoneSelector()
        {
            // Users cannot type a value; it changes only through the button dialogs or by setting
            // the property in code.
            ReadOnly = true;

            ButtonClick += (sender, e) =>
            {
                try
                {
                    // use the current timezone as the default if no timezone is set
                    TimeZone timeZone = SelectedTimeZone ?? Geometry.TimeZone;

                    switch (TimeZoneSelectorType)
                    {
                        case EnumTimeZoneSelectorType.DynamicDropdown:
                            var dynamicDropdown = new form_TimeZoneDropDownSelector(timeZone.IanaTimeZone);
                            if (dynamicDropdown.ShowDialog(this) == DialogResult.OK)
                            {
                                TimeZoneTree treeTimeZone = dynamicDropdown.SelectedTimeZone;
                                // Pressing OK with no tree node chosen clears the selection;
                                // otherwise the node is resolved to a TimeZone by its IANA id.
                                if (treeTimeZone == null)
                                {
                                    SelectedTimeZone = null;
                                }
                                else
                                {
                                    SelectedTimeZone = TimeZone.FindTimeZone(treeTimeZone.IanaTimeZone);
                                }
                            }
                            break;

                        case EnumTimeZoneSelectorType.MapProvider:
                            var selector = new form_TimeZoneMapSelector(timeZone);
                            if (selector.ShowDialog(this) == DialogResult.OK)
                            {
                                // Unlike the dropdown, an OK with no selection keeps the current
                                // time zone.
                                if (selector.SelectedTimeZone != null)
                                {
                                    SelectedTimeZone = selector.SelectedTimeZone;
                                }
                            }
                            break;

                        // Unknown and any unlisted enum value both fall back to the filter grid
                        // dialog.
                        case EnumTimeZoneSelectorType.Unknown:
                        default:
                            var defaultGrid = new form_TimeZoneFilterGridSelector(timeZone.IanaTimeZone);
                            if (defaultGrid.ShowDialog(this) == DialogResult.OK)
                            {
                                // The dialog result is assigned as is, so a null result clears the
                                // selection.
                                SelectedTimeZone = defaultGrid.SelectedTimeZone;
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    WinUtil.ShowErrorMessage(WinUtil.ParentForm(this), ex, "Time Zone Selection Error...");
                }
            };
        }
    }
}

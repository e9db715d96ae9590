// Stand-in for DevExpress.XtraEditors.Controls (buttons, lookup columns, editor enums), written from DraveTor's callers.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    public enum ButtonPredefines { Glyph, Ellipsis, Combo, Close, Right, Left, Up, Down, OK, Plus, Minus, Undo, Redo, Delete, Search, Clear }

    public enum CameraMenuItemVisibility { Auto, Always, Never }

    public enum CheckStyles { Standard, Radio, UserDefined }

    public enum ProgressViewStyle { Solid, Broken }

    public enum SearchMode { OnlyInPopup, AutoComplete, AutoFilter, AutoSearch }

    public enum ShowDropDown { Never, SingleClick, DoubleClick }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class MaskProperties
    {
        public string EditMask { get; set; } = "";

        public bool UseMaskAsDisplayFormat { get; set; }
    }

    public class EditorButton
    {
        public EditorButton()
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; } = ButtonPredefines.Ellipsis;
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
            {
                Add(button);
            }
        }
    }

    public class ComboBoxItemCollection : Collection<object>
    {
        internal Action Changed;

        public void AddRange(object[] items)
        {
            foreach (object item in items)
            {
                Items.Add(item);
            }

            Changed?.Invoke();
        }

        protected override void InsertItem(int index, object item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke();
        }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption)
        {
            FieldName = fieldName;
            Caption = caption;
        }

        public string FieldName { get; set; }

        public string Caption { get; set; }
    }

    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

// Stand-in for DevExpress.XtraEditors.Repository (editor settings objects), written from DraveTor's callers.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public enum ScrollThumbStyle { Bar, ArrowDownRight }

    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool _readOnly;

        internal event EventHandler Changed;

        public bool ReadOnly
        {
            get => _readOnly;
            set => Set(ref _readOnly, value);
        }

        public bool AutoHeight { get; set; } = true;

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public void BeginInit()
        {
        }

        public void EndInit() => OnChanged();

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            OnChanged();
        }

        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items)
            {
                Add(item);
            }
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int _maxLength;
        private CharacterCasing _characterCasing;
        private bool _useSystemPasswordChar;

        public MaskProperties Mask { get; } = new MaskProperties();

        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public FormatInfo EditFormat { get; } = new FormatInfo();

        public int MaxLength
        {
            get => _maxLength;
            set => Set(ref _maxLength, value);
        }

        public CharacterCasing CharacterCasing
        {
            get => _characterCasing;
            set => Set(ref _characterCasing, value);
        }

        public bool UseSystemPasswordChar
        {
            get => _useSystemPasswordChar;
            set => Set(ref _useSystemPasswordChar, value);
        }

        public DefaultBoolean AllowNullInput { get; set; }

        public string NullText { get; set; } = "";

        public string NullValuePrompt { get; set; }

        public bool NullValuePromptShowForEmptyValue { get; set; }

        public bool ShowNullValuePromptWhenFocused { get; set; }

        public bool UseReadOnlyAppearance { get; set; } = true;
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public bool WordWrap { get; set; } = true;
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles _textEditStyle;

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public TextEditStyles TextEditStyle
        {
            get => _textEditStyle;
            set => Set(ref _textEditStyle, value);
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox()
        {
            Items.Changed = OnChanged;
        }

        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemButtonEdit CalendarTimeProperties { get; } = new RepositoryItemButtonEdit();
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public decimal MinValue { get; set; }

        public decimal MaxValue { get; set; }

        public decimal Increment { get; set; } = 1;
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private object _dataSource;
        private string _displayMember = "";

        public object DataSource
        {
            get => _dataSource;
            set => Set(ref _dataSource, value);
        }

        public string DisplayMember
        {
            get => _displayMember;
            set => Set(ref _displayMember, value);
        }

        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();

        public DefaultBoolean AllowDropDownWhenReadOnly { get; set; }

        public SearchMode SearchMode { get; set; }

        public ShowDropDown ShowDropDown { get; set; }

        public bool ShowPopupShadow { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption = "";

        public string Caption
        {
            get => _caption;
            set => Set(ref _caption, value);
        }

        public bool AllowGrayed { get; set; }

        public CheckStyles CheckStyle { get; set; }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }

        public double ZoomAccelerationFactor { get; set; } = 1;
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int _minimum;
        private int _maximum = 100;

        public int Minimum
        {
            get => _minimum;
            set => Set(ref _minimum, value);
        }

        public int Maximum
        {
            get => _maximum;
            set => Set(ref _maximum, value);
        }

        public ProgressViewStyle ProgressViewStyle { get; set; }

        public bool ShowTitle { get; set; }

        public Color StartColor { get; set; }

        public Color EndColor { get; set; }
    }

    public class RepositoryItemZoomTrackBar : RepositoryItem
    {
        private int _minimum;
        private int _maximum = 10;
        private int _largeChange = 5;
        private Orientation _orientation;

        public int Minimum
        {
            get => _minimum;
            set => Set(ref _minimum, value);
        }

        public int Maximum
        {
            get => _maximum;
            set => Set(ref _maximum, value);
        }

        public int LargeChange
        {
            get => _largeChange;
            set => Set(ref _largeChange, value);
        }

        public Orientation Orientation
        {
            get => _orientation;
            set => Set(ref _orientation, value);
        }

        public int Middle { get; set; }

        public bool AllowUseMiddleValue { get; set; }

        public ScrollThumbStyle ScrollThumbStyle { get; set; }

        public bool ShowValueToolTip { get; set; }
    }
}

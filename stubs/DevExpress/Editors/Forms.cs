// Stand-in for the DevExpress.XtraEditors forms, panels, labels and buttons, written from DraveTor's callers.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }

    public class XtraUserControl : UserControl
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public LabelAutoSizeMode AutoSizeMode { get; set; }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            ApplyAppearance(this, Appearance);
            if (Appearance.Options.UseTextOptions)
            {
                TextAlign = ToContentAlignment(Appearance.TextOptions);
            }
        }

        internal static void ApplyAppearance(Control control, AppearanceObject appearance)
        {
            if (appearance.Options.UseFont)
            {
                control.Font = appearance.Font;
            }

            if (appearance.Options.UseForeColor)
            {
                control.ForeColor = appearance.ForeColor;
            }
        }

        internal static ContentAlignment ToContentAlignment(TextOptions options)
        {
            int column = options.HAlignment == HorzAlignment.Center ? 1 : options.HAlignment == HorzAlignment.Far ? 2 : 0;
            int row = options.VAlignment == VertAlignment.Center ? 1 : options.VAlignment == VertAlignment.Bottom ? 2 : 0;
            return (ContentAlignment)(1 << (row * 4 + column));
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();

        public BorderStyles BorderStyle { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class SimpleButton : Button
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public BorderStyles ButtonStyle { get; set; }

        public string ToolTip { get; set; }

        public ImageLocation ImageLocation
        {
            get => TextImageRelation == TextImageRelation.ImageAboveText ? ImageLocation.TopCenter : ImageLocation.MiddleCenter;
            set => TextImageRelation = value == ImageLocation.TopCenter ? TextImageRelation.ImageAboveText : TextImageRelation.Overlay;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            LabelControl.ApplyAppearance(this, Appearance);
        }
    }
}

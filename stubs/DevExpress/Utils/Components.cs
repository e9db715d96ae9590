// Stand-in for DevExpress.Utils image collections and super tooltips, written from DraveTor's callers.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }

    public class ImageCollectionStreamer
    {
    }

    public class ImageCollectionImages : Collection<Image>
    {
        public Dictionary<int, string> Keys { get; } = new Dictionary<int, string>();

        public void SetKeyName(int index, string name) => Keys[index] = name;
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection(IContainer container)
        {
            container?.Add(this);
        }

        public Size ImageSize { get; set; }

        public ImageCollectionStreamer ImageStream { get; set; }

        public ImageCollectionImages Images { get; } = new ImageCollectionImages();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class BaseToolTipItem
    {
    }

    public class ToolTipItem : BaseToolTipItem
    {
        public string Text { get; set; }

        public int LeftIndent { get; set; }

        public Image Image { get; set; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class ToolTipTitleItem : ToolTipItem
    {
    }

    public class ToolTipSeparatorItem : BaseToolTipItem
    {
    }

    public class SuperToolTip
    {
        public Collection<BaseToolTipItem> Items { get; } = new Collection<BaseToolTipItem>();

        public override string ToString() => string.Join("\n", Items.OfType<ToolTipItem>().Select(item => item.Text));
    }

    public class ToolTipController : Component
    {
        private readonly ToolTip _toolTip = new ToolTip();

        public ToolTipController(IContainer container)
        {
            container?.Add(this);
        }

        public void SetSuperTip(Control control, SuperToolTip superTip) => _toolTip.SetToolTip(control, superTip?.ToString());

        public void SetToolTipIconType(Control control, ToolTipIconType type)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _toolTip.Dispose();
            }

            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The drop-down of the editors and popup containers. It closes as Escape closes it: under Mono a shown drop-down
    /// holds the keyboard until it is dismissed (Escape or a click outside it), and Close alone leaves Mono holding
    /// it, so that once it is disposed the next click or key in the program reaches a disposed window.
    /// </summary>
    internal class PopupDropDown : ToolStripDropDown
    {
        public void Dismiss()
        {
            if (!ProcessDialogKey(Keys.Escape))
            {
                Close();
            }
        }
    }
}

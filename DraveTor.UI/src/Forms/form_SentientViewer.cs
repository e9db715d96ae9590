using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DraveTor.BusinessObjects;
using DraveTor.Geometrics;
using DraveTor.Utilities;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    public partial class form_SentientViewer : DevExpress.XtraBars.Ribbon.RibbonForm
    {
    }
}

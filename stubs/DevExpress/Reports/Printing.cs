// Stand-in for DevExpress.XtraPrinting (alignment, padding, printing-system commands), written from
// DraveTor's callers.
namespace DevExpress.XtraPrinting
{
    public enum TextAlignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }

    public enum CommandVisibility { None, All }

    public enum PrintingSystemCommand
    {
        Background, ClosePreview, Copy, Customize, DocumentMap, EditPageHF, ExportCsv, ExportDocx, ExportFile, ExportHtm,
        ExportXls, ExportXlsx, ExportXps, File, FillBackground, Find, HighlightEditingFields, Open, PageLayout, PageSetup,
        Parameters, Pointer, PrintDirect, PrintSelection, SendCsv, SendDocx, SendGraphic, SendRtf, SendTxt, SendXls,
        SendXlsx, StopPageBuilding, SubmitParameters, Thumbnails, View, ViewWholePage, Watermark, ZoomToPageWidth,
        ZoomToTextWidth, ZoomTrackBar
    }

    /// <summary>
    /// Inner spacing of a report control, in units of 1/Dpi inch.
    /// </summary>
    public struct PaddingInfo
    {
        public PaddingInfo(int left, int right, int top, int bottom, float dpi)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
            Dpi = dpi;
        }

        public int Left { get; set; }

        public int Right { get; set; }

        public int Top { get; set; }

        public int Bottom { get; set; }

        public float Dpi { get; set; }
    }

    /// <summary>
    /// The stand-in's preview window has no command bar, so hiding its commands changes nothing.
    /// </summary>
    public class PrintingSystemBase
    {
        public void SetCommandVisibility(PrintingSystemCommand command, CommandVisibility visibility)
        {
        }
    }
}

namespace DevExpress.XtraPrintingLinks
{
    // Placeholder: DraveTor only imports this namespace.
    public static class PrintingLinksNamespace
    {
    }
}

namespace DevExpress.XtraReports.Parameters
{
    // Placeholder: DraveTor only imports this namespace.
    public static class ReportParametersNamespace
    {
    }
}

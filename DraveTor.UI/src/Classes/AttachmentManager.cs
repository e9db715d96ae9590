using DraveTor.Windows.Forms;

namespace DraveTor.UI.Classes
{
    /// <summary>
    /// Sets up the grid of an expense's attachments: when each was added, its name and its type.
    /// </summary>
    public static class AttachmentManager
    {
        public static void BindAttachmentSmartGrid(SmartGrid SmartGrid)
        {
            SmartGrid.Columns.Add(new SmartColumn("DATETIME", "Date", "DateLocal", EnumDateTimeFormat.DateTimeSmart) { ColumnWidth = 150 });
            SmartGrid.Columns.Add(new SmartColumn("FILENAME", "File Name", "AttachmentFilename") { SizeType = System.Windows.Forms.SizeType.AutoSize });
            SmartGrid.Columns.Add(new SmartColumn("EXTENSION", "Type", "AttachmentFileExtension") { ColumnWidth = 60 });
            SmartGrid.CreateColumns();
        }
    }
}

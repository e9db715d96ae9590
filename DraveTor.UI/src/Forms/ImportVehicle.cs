namespace DraveTor.UI.Forms
{
    /// <summary>
    /// A version 1 vehicle picked for import: the logbook file it is in and its identity there.
    /// </summary>
    public class ImportVehicle
    {
        public string FileName { get; set; }

        public int UID { get; set; }

        public string Registration { get; set; }

        public string MAKE { get; set; }
    }
}

using System;

namespace DraveTor.BusinessObjects
{
    /// <summary>
    /// Represents an update that is offered
    /// </summary>
    public class Update
    {
        /// <summary>
        /// One entry of the update feed. Every field is kept as text, including Version.
        /// </summary>
        public string UpdateType { get; set; }
        public string TargetFolder { get; set; }
        public string Version { get; set; }
        public string Filename { get; set; }
        public ReleaseNote[] ReleaseNotes { get; set; }
    }
}

namespace DraveTor.BusinessObjects
{
    /// <summary>
    /// Represents a release note of an update
    /// </summary>
    public class ReleaseNote
    {
        /// <summary>
        /// Title and body text of one note in an update.
        /// </summary>
        public string Title { get; set; }
        public string Content { get; set; }
    }
}

/*
 * Plain data classes for XML-deserialized update feeds: SystemMessages wraps an array of Message
 * records describing notices to show, and FileUpdates wraps an array of FileUpdate records
 * describing files tied to a version key. Each class has a public parameterless constructor and
 * read-write properties, which XmlSerializer needs in order to populate them.
 */
using System;
using System.Xml.Serialization;



namespace DraveTor.BusinessObjects
{

    public class Message
    {

        public Message() { }

        public string VersionKey { get; set; }

        public string Version { get; set; }

        public string Title { get; set; }

        public int MessageType { get; set; }

        public string Body { get; set; }

        public int ScreenWidth { get; set; }

        public int ScreenHeight { get; set; }

        public bool IsMaximised { get; set; }

        public bool CanDismiss { get; set; }
    }

    public class SystemMessages
    {

        /// <summary>
        /// The array is read from and written to a Messages element; without XmlArrayItem, each
        /// entry's element is named after its type, Message.
        /// </summary>
        [XmlArray("Messages")]
        public Message[] Message { get; set; }
    }

    /// <summary>
    /// Each field is reached only through its matching property, with no validation on set.
    /// </summary>
    public class FileUpdate
    {
        private string _versionKey;
        private bool _disabled;
        private bool _mustExtract;
        private bool _mustRemove;
        private string _version;
        private string _filename;
        private string _targetFolder;
        private long _fileLength;



        public string VersionKey
        {
            get { return _versionKey; }
            set { _versionKey = value; }
        }

        public bool Disabled
        {
            get { return _disabled; }
            set { _disabled = value; }
        }

        public bool MustExtract
        {
            get { return _mustExtract; }
            set { _mustExtract = value; }
        }

        public bool MustRemove
        {
            get { return _mustRemove; }
            set { _mustRemove = value; }
        }

        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }

        public string TargetFolder
        {
            get { return _targetFolder; }
            set { _targetFolder = value; }
        }

        public long FileLength
        {
            get { return _fileLength; }
            set { _fileLength = value; }
        }
    }


    public class FileUpdates
    {
        /// <summary>
        /// The wrapping element is FileUpdateVersions and each entry is a FileUpdate element.
        /// </summary>
        [XmlArray("FileUpdateVersions")]
        public FileUpdate[] FileUpdate { get; set; }
    }
}

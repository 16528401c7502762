using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cognex.Telvaren.Platform
{
    /// <summary>
    /// Property names map to short XML attribute names; renaming an attribute breaks files written
    /// earlier.
    /// </summary>
    [XmlRoot("backup")]
    public class TelvarenBackupRecord
    {
        private string _systemType;
        private string _model;
        private string _deviceId;
        private string _majorVer;
        private string _minorVer;
        private string _revision;
        private DateTime _occurred;
        private List<string> _backupFiles;

        [XmlAttribute("system")]
        public string SystemType
        {
            get { return _systemType; }
            set { _systemType = value; }
        }

        [XmlAttribute("model")]
        public string Model
        {
            get { return _model; }
            set { _model = value; }
        }

        [XmlAttribute("device")]
        public string DeviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }

        [XmlAttribute("major")]
        public string MajorVersion
        {
            get { return _majorVer; }
            set { _majorVer = value; }
        }

        [XmlAttribute("minor")]
        public string MinorVersion
        {
            get { return _minorVer; }
            set { _minorVer = value; }
        }

        [XmlAttribute("revision")]
        public string Revision
        {
            get { return _revision; }
            set { _revision = value; }
        }

        /// <summary>
        /// The DateTime is written in XmlSerializer's round-trip format, with its kind preserved.
        /// </summary>
        [XmlAttribute("date")]
        public DateTime Occurred
        {
            get { return _occurred; }
            set { _occurred = value; }
        }

        /// <summary>
        /// An empty list and a null list serialize differently; a null list writes no backupfiles
        /// element.
        /// </summary>
        [XmlArray("backupfiles")]
        public List<string> BackupFiles
        {
            get { return _backupFiles; }
            set { _backupFiles = value; }
        }
    }
}

/*
 * XML-serializable description of one device backup: system type, model, device id, firmware
 * version parts, the time it was made and the list of backup files. Each scalar is written as an
 * attribute of a backup root element. CreateBackupRecord fills every field except the file list
 * from the device details it is given.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Net.Implementation.Attributes;

namespace Cognex.Telvaren.Platform
{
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

        /// <summary>
        /// The version fields are strings, and XmlSerializer writes no attribute for a null value,
        /// so a record with no parsed version simply lacks these attributes.
        /// </summary>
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

        [XmlAttribute("date")]
        public DateTime Occurred
        {
            get { return _occurred; }
            set { _occurred = value; }
        }

        /// <summary>
        /// XmlSerializer writes each entry as a string element inside the backupfiles element.
        /// </summary>
        [XmlArray("backupfiles")]
        public List<string> BackupFiles
        {
            get { return _backupFiles; }
            set { _backupFiles = value; }
        }

        /// <summary>
        /// The record of a backup made now: systemType names the product, or when null the device
        /// type's name; the firmware version is split into its major, minor and revision.
        /// </summary>
        public static TelvarenBackupRecord CreateBackupRecord(string systemType, TelvarenNetworkDeviceType deviceType,
            string firmwareVersion, string model, string deviceId)
        {
            Version version;
            // The return value is ignored; the version fields below test version for null instead,
            // so a firmware string that yields no version leaves all three null.
            TelvarenVersionExtensions.TryParse(firmwareVersion, out version);
            // Occurred takes the local clock time at the moment of the call, and BackupFiles is
            // not set here, so it stays null until the caller assigns a list.
            return new TelvarenBackupRecord
            {
                SystemType = systemType ?? deviceType.ToString(),
                Model = model,
                DeviceId = deviceId,
                MajorVersion = version == null ? null : version.Major.ToString(),
                MinorVersion = version == null ? null : version.Minor.ToString(),
                Revision = version == null ? null : version.Revision.ToString(),
                Occurred = DateTime.Now
            };
        }
    }
}

/*
 * Presents a networked sensor's file store as a browsable location, listing folders and files over
 * FTP on port 21. It first copies the identifying fields of an ITelvarenSystemInformation. Each
 * listing call opens its own connection and reads the listing of _subPath. Directories become
 * child SensorLocationInfo objects copied from this one with a longer subpath, and files become
 * SensorFileLocationInfo objects. The call then disconnects. A failed connection is swallowed, so
 * the caller simply gets an empty list, and no connection state is kept between calls.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Net;
using Cognex.Telvaren.Net.Implementation;
using TelvarenFtpClient = Cognex.Telvaren.Net.Ftp.TelvarenFtpClient;
using TelvarenFile = Cognex.Telvaren.Net.Ftp.TelvarenFile;


namespace Cognex.Telvaren.WaferID.Controls
{
    internal class SensorLocationInfo : ILocationInfo,ITelvarenSystemInformation,ITelvarenNamedItem
    {
        /// <summary>
        /// Folder path relative to the sensor root; it is empty for the sensor itself and grows by
        /// "\name" segments for nested folders.
        /// </summary>
        private string _subPath;
        private object _connectionSettings;
        private string _displayName;
        private string _browseName;
        private string _description;
        private string _address;
        private string _model;
        private string _serialNumber;
        private string _softwareVersion;
        private string _deviceID;
        private ITelvarenSystemTypeInformation _systemType;

        private bool _exists;
        private string _fullPath;

        /// <summary>
        /// Login used for the FTP connection unless the address starts with "telvaren-intellect",
        /// in which case each call substitutes an anonymous login.
        /// </summary>
        private string _username = "admin";
        private string _password = "";


        
        /// <summary>
        /// Copies every field from the source, so this object does not depend on it afterwards;
        /// _exists is set to true without checking the sensor.
        /// </summary>
        public SensorLocationInfo(ITelvarenSystemInformation SystemInfo)
        {
            _address = SystemInfo.Address;
            _browseName = SystemInfo.BrowseName;
            _connectionSettings = SystemInfo.ConnectionSettings;
            _description = SystemInfo.Description;
            _deviceID = SystemInfo.DeviceID;
            _displayName = SystemInfo.DisplayName;
            _model = SystemInfo.Model;
            _serialNumber = SystemInfo.SerialNumber;
            _softwareVersion = SystemInfo.SoftwareVersion;
            _systemType = SystemInfo.TypeInformation;
            _exists = true;
            _fullPath = _address;
            _subPath = "";
        }


        /// <summary>
        /// Same copy as the first constructor, but points at a folder below the sensor root.
        /// SubFolders calls this with this as the source, so nested folders carry the sensor's
        /// address, identity and connection settings. FullPath is still the bare address, not the
        /// folder path.
        /// </summary>
        public SensorLocationInfo(ITelvarenSystemInformation SystemInfo, string subPath)
        {
            _address = SystemInfo.Address;
            _browseName = SystemInfo.BrowseName;
            _connectionSettings = SystemInfo.ConnectionSettings;
            _description = SystemInfo.Description;
            _deviceID = SystemInfo.DeviceID;
            _displayName = SystemInfo.DisplayName;
            _model = SystemInfo.Model;
            _serialNumber = SystemInfo.SerialNumber;
            _softwareVersion = SystemInfo.SoftwareVersion;
            _systemType = SystemInfo.TypeInformation;
            _exists = true;
            _fullPath = _address;
            _subPath = subPath;
        }




        #region ITelvarenSystemInformation Members

        public object ConnectionSettings
        {
            get
            {
                return _connectionSettings;
            }
            set
            {
                _connectionSettings = value;
            }
        }

        #endregion

        #region ITelvarenNamedItem Members

        public string DisplayName
        {
            get
            {
                // The sensor itself shows its display name. A nested folder shows its whole
                // subpath, e.g. "\jobs\old", not just the last folder name.
                if (_subPath == "")
                    return _displayName;
                else
                    return _subPath;
            }
            set
            {
                _displayName = value;
            }
        }

        public string BrowseName
        {
            get
            {
                return _browseName;
            }
            set
            {
                _browseName = value;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        #endregion

        #region ITelvarenCommentedItem Members

        /// <summary>
        /// Shares _description with Description, so setting either one changes both.
        /// </summary>
        public string Comments
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        #endregion

        #region ITelvarenSystemInfo Members

        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        public string Model
        {
            get { return _model; }
            set { _model = value; }
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }

        public string SoftwareVersion
        {
            get { return _softwareVersion; }
            set { _softwareVersion = value; }
        }

        public string DeviceID
        {
            get { return _deviceID; }
            set { _deviceID = value; }
        }

        public ITelvarenSystemTypeInformation TypeInformation
        {
            get { return _systemType; }
            set { _systemType = value; }
        }
        #endregion


        /// <summary>
        /// Set to true by both constructors and never changed.
        /// </summary>
        public bool Exists
        {
            get
            {
                return _exists;
            }
        }

        public string FullPath
        {
            get
            {
                return _fullPath;
            }
            set
            {
                _fullPath = value;
            }
        }


        public ArrayList SubFolders
        {
            // Runs a full FTP connect, list and disconnect on every read, so each tree expansion
            // costs a network round trip.
            get
            {
                ArrayList filenames = new ArrayList();

                TelvarenFtpClient ftp = new TelvarenFtpClient();

                int startofaddress = _address.IndexOf(":");
                string ftpaddress = _address.Substring(startofaddress + 3);

                string username = _username;
                string password = _password;



                try
                {
                    if (_address.StartsWith("telvaren-intellect"))
                    {
                        username = "anonymous";
                        password = " ";
                    }

                    // Any failure here is swallowed; the Connected check below then skips the
                    // listing, and an empty list is returned.
                    ftp.Connect(ftpaddress, username, password, 21);

                }
                catch
                {
                }

                try
                {
                if (ftp.Connected)
                {
                    foreach (TelvarenFile cnxfile in ftp.GetFileList(_subPath))
                    {
                        if (cnxfile.IsDirectory)
                        {
                            // Example: at subpath "", a folder "jobs" gives "\jobs"; inside that,
                            // "old" gives "\jobs\old".
                            SensorLocationInfo item = new SensorLocationInfo(this, _subPath + "\\" + cnxfile.Name);
                            filenames.Add(item);
                        }
                    }
                }

                }
                finally
                {
                    // Runs even when the listing throws, so the connection is released; the
                    // exception still reaches the caller.
                    ftp.Disconnect();
                }

                return filenames;

            }
        }

        /// <summary>
        /// Uses the same connection steps as SubFolders but keeps only entries that are not
        /// directories.
        /// </summary>
        public ArrayList GetFiles()
        {

            ArrayList filenames = new ArrayList();

            TelvarenFtpClient ftp = new TelvarenFtpClient();

            int startofaddress = _address.IndexOf(":");
            string ftpaddress = _address.Substring(startofaddress + 3);

            string username = _username;
            string password = _password;

            if (_address.StartsWith("telvaren-intellect"))
            {
                username = "anonymous";
                password = " ";
            }
                

            try
            {
                ftp.Connect(ftpaddress, username, password, 21);

            }
            catch
            {
            }


            try
            {
            if (ftp.Connected)
            {

                foreach (TelvarenFile cnxfile in ftp.GetFileList(_subPath))
                {
                    if (!cnxfile.IsDirectory)
                    {
                        filenames.Add(new SensorFileLocationInfo(_address + "/" + _subPath, cnxfile.Name));
                    }
                }
            }


            }
            finally
            {
                ftp.Disconnect();
            }
            return filenames;
        }

        public ArrayList GetFiles(string extension)
        {

            // A null filter, or one containing "*.*" anywhere, lists every file. For example,
            // "*.bmp;*.*" lists everything.
            if ((extension == null) || (extension.IndexOf("*.*") > -1))
                return GetFiles();
            // Patterns are separated by ';', so "*.bmp;*.jpg" gives two patterns.
            string[] types = extension.Split(';');


            ArrayList filenames = new ArrayList();

            TelvarenFtpClient ftp = new TelvarenFtpClient();

            int startofaddress = _address.IndexOf(":");
            string ftpaddress = _address.Substring(startofaddress + 3);

            string username = _username;
            string password = _password;

            if (_address.StartsWith("telvaren-intellect"))
            {
                username = "anonymous";
                password = " ";
            }


            try
            {
                ftp.Connect(ftpaddress, username, password, 21);

            }
            catch
            {
            }


            try
            {
            if (ftp.Connected)
            {

                foreach (TelvarenFile cnxfile in ftp.GetFileList(_subPath))
                {
                    if (!cnxfile.IsDirectory)
                    {
                        int dot = cnxfile.Name.LastIndexOf(".");
                        // The extension keeps its dot, e.g. ".bmp". A name without a dot gets "",
                        // which only a bare "*" pattern matches.
                        string ext = dot >= 0 ? cnxfile.Name.Substring(dot) : "";
                        foreach (string s in types)
                        {
                            // Compares without case after stripping "*", so "*.BMP" matches
                            // "a.bmp". A file is added once, at its first matching pattern.
                            if (ext.ToUpper() == s.Replace("*", "").ToUpper())
                            {
                                filenames.Add(new SensorFileLocationInfo(_address + "/" + _subPath, cnxfile.Name));
                                break;
                            }
                        }
                    }
                }
            }

            }
            finally
            {
                ftp.Disconnect();
            }

            return filenames;




        }


    }
}

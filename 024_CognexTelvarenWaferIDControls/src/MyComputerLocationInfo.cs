/*
 * Represents the local machine as a location whose subfolders are the drives found when the object
 * is built. Each drive is wrapped as a RealLocationInfo rooted at the drive's root directory. It
 * has no path and no files of its own, so the tree shows only drives beneath it.
 */
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace Cognex.Telvaren.WaferID.Controls
{
    internal class MyComputerLocationInfo :  ILocationInfo
    {
        /// <summary>
        /// Captured once in the constructor, so a drive attached later appears only in a new
        /// instance.
        /// </summary>
        private DriveInfo[] _drives;
        private string _displayName;
        public MyComputerLocationInfo()
        {
            _drives = DriveInfo.GetDrives();
        }


        #region ILocationInfo Members

        public string DisplayName
        {
            get
            {
                if (_displayName == null)
                    return "My Computer";
                else
                    return _displayName;
            }
            set
            {
                _displayName = value;
            }
        }

        public bool Exists
        {
            get
            {
                return true;
            }
        }

        public string FullPath
        {
            get
            {
                // There is no path of its own, and the setter discards values, so this value never
                // changes.
                return "";

            }
            set
            {
 
            }
        }

        public ArrayList SubFolders
        {
            get 
            {
                ArrayList folders = new ArrayList();
                foreach (DriveInfo d in _drives)
                {
                    // The drive name becomes the node text and the root directory becomes the
                    // path.
                    folders.Add(new RealLocationInfo(d.RootDirectory.FullName, d.Name));

                }

                return folders;
            }
        }

        public ArrayList GetFiles()
        {
            ArrayList files = new ArrayList();

            // mycomputer has no files.
            return files;
        }

        public ArrayList GetFiles(string extension)
        {
            ArrayList files = new ArrayList();

            // mycomputer has no files.
            return files;
        }

        #endregion
    }
}

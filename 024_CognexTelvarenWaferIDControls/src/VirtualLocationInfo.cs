/*
 * Wraps a Windows special folder as a browsable location. Its subfolders are plain
 * RealLocationInfo objects, so only this root is virtual. File listing reads the directory
 * directly and filters by extension patterns the same way SensorLocationInfo does. Any I/O error
 * is shown in a message box, and the files gathered so far are returned.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace Cognex.Telvaren.WaferID.Controls
{
    internal class VirtualLocationInfo : ILocationInfo
    {
        private DirectoryInfo _directoryInfo;

        public VirtualLocationInfo(Environment.SpecialFolder folder)
        {
            try
            {
                // A failure here leaves _directoryInfo null, which Exists reports as false;
                // TreeCreateLocation checks Exists before reading the name.
                _directoryInfo = new DirectoryInfo(Environment.GetFolderPath(folder));
            }
            catch
            {
            }
        }


        #region ILocationInfo Members

        public string DisplayName
        {
            get
            {
                return _directoryInfo.Name;
            }
            // Assigned values are ignored; the name always comes from the directory, and
            // FullPath's setter behaves the same way.
            set
            {
 
            }
        }

        public bool Exists
        {
            get
            {
                return ((_directoryInfo != null) && _directoryInfo.Exists);
            }
        }

        public string FullPath
        {
            get
            {
                return _directoryInfo.FullName;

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
                foreach (DirectoryInfo d in _directoryInfo.GetDirectories())
                {
                    // Children are ordinary directories, so each one is browsed through
                    // RealLocationInfo from here on.
                    folders.Add(new RealLocationInfo(d.FullName, d.Name));

                }

                return folders;
            }
        }

        public ArrayList GetFiles()
        {
            ArrayList files = new ArrayList();
            try
            {
                foreach (FileInfo f in _directoryInfo.GetFiles())
                {
                    files.Add(new RealFileLocationInfo(f.DirectoryName, f.Name));
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }
            return files;
        }

        public ArrayList GetFiles(string extension)
        {

            // A null filter, or any filter containing "*.*", returns every file.
            if ((extension == null) || (extension.IndexOf("*.*") > -1))
                return GetFiles();

            string[] types = extension.Split(';');

            ArrayList filenames = new ArrayList();

            try
            {

                foreach (FileInfo f in _directoryInfo.GetFiles())
                {
                    foreach (string s in types)
                    {
                        // FileInfo.Extension includes the dot, e.g. ".bmp", and is compared
                        // without case to the pattern with "*" removed; the break adds each file
                        // at most once.
                        if (f.Extension.ToUpper() == s.Replace("*", "").ToUpper())
                        {
                            filenames.Add(new RealFileLocationInfo(f.DirectoryName, f.Name));
                            break;
                        }
                    }
                }


            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }
            return filenames;
        }

        #endregion
    }
}

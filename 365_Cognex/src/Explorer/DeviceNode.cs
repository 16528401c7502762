/*
 * Represents one device as a folder node whose children are the device's top-level entries, listed
 * with an empty relative path. It re-raises the device's FileListChanged as its own, subscribing
 * in the constructor and removing the handler in Dispose. Path is the sensor Uri cut down to
 * scheme and authority. Paste writes a local stream to the device root and re-lists the root to
 * find the new entry. CanPaste refuses data whose SOURCE_DEVICE_ID matches this device's SensorID.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Cognex.Explorer.Framework;
using System.Linq;

namespace Cognex.Explorer
{
    /// <summary>
    /// Summary description for DeviceNode.
    /// </summary>
    public class DeviceNode : IFileNode, IDisposable
    {
        /// <summary>
        /// Data-format names for data objects; of the three, only SOURCE_DEVICE_ID is read in this
        /// class, in CanPaste.
        /// </summary>
        public static string SOURCE_DEVICE_NAME = "SourceSensorName";
        public static string SOURCE_DEVICE_ID = "SourceSensorID";
        public static string SOURCE_PATHS = "SourcePaths";
        private ISolmetorExplorer mExplorer;
        private IFileNode mParent;
        private ISolmetorDevice mSensor;
        /// <summary>
        /// Checked at the start of Disposing so that it can return early.
        /// </summary>
        private bool disposed = false;

        public event EventHandler FileListChanged;
        private void FireFileListChanged()
        {
            if (FileListChanged != null)
            {
                FileListChanged(this, EventArgs.Empty);
            }
        }

        #region constructors
        public DeviceNode(ISolmetorExplorer explorer, IFileNode parent, ISolmetorDevice sensor)
        {
            mExplorer = explorer;
            mParent = parent;
            mSensor = sensor;
            // A null sensor is tolerated here and in Path, while Text, GetIcon, GetFileNodes and
            // the other sensor calls dereference it directly.
            if (mSensor != null)
            {
                // The sensor's event holds a reference to this node until Dispose removes the
                // handler.
                mSensor.FileListChanged += new EventHandler(mSensor_FileListChanged);
            }

        }
        /// <summary>
        /// Re-raises the device notification with this node as the sender.
        /// </summary>
        private void mSensor_FileListChanged(object sender, EventArgs e)
        {
            FireFileListChanged();
        }
        #endregion

        #region internal properties
        public ISolmetorDevice Sensor
        {
            get { return mSensor; }
        }
        #endregion

        #region public properties and methods
        public bool ThreadSafe
        {
            get { return true; }
        }
        public string Text
        {
            get { return mSensor.Name; }
        }

        public IFileNode FileParent
        {
            get { return mParent; }
        }

        public string Path
        {
            get
            {
                if (mSensor == null)
                {
                    return string.Empty;
                }
                try
                {
                    Uri path = mSensor.Path;
                    if (path != null)
                    {
                        return path.GetLeftPart(UriPartial.Authority);
                    }
                }
                catch (Exception e)
                {
                    Diagnostics.SolmetorTrace.Ise.Error.TraceException(e);
                }
                return string.Empty;
            }
        }

        public string TargetPath
        {
            get
            {
                return this.Path;
            }
        }
        public string TargetPathForDisplay
        {
            get
            {
                // The display path is the device name, but only when Path is non-empty; otherwise
                // it is empty.
                if (!string.IsNullOrEmpty(this.Path))
                {
                    return this.Text;
                }
                return string.Empty;
            }
        }

        public string GetClipboardPath()
        {
            return null;
        }

        public object GetIcon(bool large)
        {
            return this.mSensor.GetImage(large, false);
        }

        public Image GetThumbnail()
        {
            return null;
        }

        public IFileNode[] GetFileNodes(string filter)
        {
            IFileNode[] folders = null;
            // An empty relative path lists the device root, and the filter is passed through
            // unchanged.
            ISolmetorDeviceFileInfo[] files = mSensor.ListFiles(mExplorer, String.Empty, filter);
            folders = new IFileNode[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                folders[i] = new DeviceFileNode(this, mExplorer, mSensor, files[i]);
            }

            return folders;
        }

        public bool IsDirectory
        {
            get { return true; }
        }
        public bool IsShortcut
        {
            get { return false; }
        }

        public bool IsFile
        {
            get { return false; }
        }

        public bool CanBeCut
        {
            get { return false; }
        }
        public bool CanBeCopied
        {
            get { return false; }
        }
        public bool CanBeDeleted
        {
            get { return false; }
        }
        public bool CanBeRenamed
        {
            get { return false; }
        }
        public bool CanCreateFolder
        {
            get { return false; }
        }
        public bool CanPaste(IDataObject data)
        {
            // We can accept a paste if the data object contains a file path and we can write to the device
            bool retVal = false;
            // Short-circuiting means HasFiles is consulted only after the data is non-null and the
            // device allows writing.
            if ((data != null) 
                && mSensor.IsAllowed(SolmetorDeviceExplorerAction.Write)
                && data.HasFiles())
            {
                retVal = true;
                // Refuses a paste back onto the same device: a string SOURCE_DEVICE_ID equal to
                // this SensorID turns the answer false. A missing or non-string ID leaves it true.
                if (data.GetDataPresent(SOURCE_DEVICE_ID))
                {
                    Object devID = data.GetData(SOURCE_DEVICE_ID);
                    string devIDStr = devID as string;
                    if ((devIDStr != null) && (devIDStr.Equals(mSensor.SensorID)))
                    {
                        retVal = false;
                    }
                }
            }

            return retVal;
        }
        public bool CanPasteFile(string fileName)
        {
            return mSensor.ValidateFilename(fileName);
        }
        public bool CanWrite
        {
            // Write and rename permission come from the device, while CanDelete below is
            // unconditionally true.
            get { return mSensor.IsAllowed(SolmetorDeviceExplorerAction.Write); }
        }
        public bool CanDelete
        {
            get { return true; }
        }
        public bool CanRename
        {
            get { return mSensor.IsAllowed(SolmetorDeviceExplorerAction.Rename); }
        }

        public IFileNode Paste(string path)
        {
            // The local file is opened read-only and disposed after the overload below returns.
            using (FileStream f = File.OpenRead(path))
            {
                return Paste(path, f);
            }
        }

        public IFileNode Paste(string path, Stream stream)
        {
            // The file is written at the device root under its last path segment, so
            // "C:\data\a.job" is stored as "a.job".
            string simpleName = FileNode.GetSimpleName(path);

            mSensor.WriteFile(mExplorer, simpleName, stream);

            // find the newly added file and add it to the tree
            ISolmetorDeviceFileInfo[] fileInfos = this.mSensor.ListFiles(this.mExplorer, string.Empty, string.Empty);
            ISolmetorDeviceFileInfo fileInfo = fileInfos.FirstOrDefault(f => f.Path.Equals(simpleName));
            if (fileInfo == null)
            {
                return null;
            }


            return new DeviceFileNode(this, mExplorer, mSensor, fileInfo);
        }

        public void Delete(string path)
        {
            // Only the last segment of path is deleted, relative to the device root. An empty
            // segment, as from a path ending in a separator, is ignored.
            string fileName = FileNode.GetSimpleName(path);
            if (!string.IsNullOrEmpty(fileName))
            {
                mSensor.DeleteFile(mExplorer, fileName);
            }
        }

        public bool Rename(string newName)
        {
            return false;
        }

        public string Size
        {
            get
            {
                return string.Empty;
            }
        }
        public string Type
        {
            get
            {
                // If the "Type" attribute is missing or not a string, the as cast gives null and
                // an empty string is returned.
                string typeStr = mSensor.GetAttributes()["Type"] as String;
                return typeStr ?? string.Empty;
            }
        }
        public string DateModified
        {
            get
            {
                return string.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Finalizer.
        /// </summary>
        ~DeviceNode()
        {
            // Finalizer calls Dispose(false)
            this.Disposing(false);
        }
        /// <summary>
        /// Implement IDisposable
        /// </summary>
        public void Dispose()
        {
            // Runs the managed cleanup before suppressing the finalizer, so the finalizer's
            // Disposing(false) does not run afterwards.
            this.Disposing(true);
            // Take yourself off the Finalization queue to prevent finalization code for this object 
            // from executing a second time
            GC.SuppressFinalize(this);

        }

        /// <summary>
        /// Dispose(bool disposing) executes in two distinct scenarios.
        /// 1. If disposing equals true, the method has been called directly or indirectly by user's code. 
        ///    Managed and unmanaged resources can be disposed by implementation.
        /// 2. If disposing equals false, the method has been called by the runtime from inside the finalizer and 
        ///    you should not reference other objects.
        ///    Only unmanaged resources can be disposed
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Disposing(bool disposing)
        {
            if (this.disposed) return;

            if (disposing)
            {
                // Unsubscribing with a new delegate instance works because delegates compare equal
                // when target and method match.
                if (mSensor != null)
                {
                    mSensor.FileListChanged -= new EventHandler(mSensor_FileListChanged);
                }
                // Release managed resources
            }
            else
            {
                mSensor = null;
                mParent = null;
                mExplorer = null;
            }
        }
    }
}

/*
 * Represents one file or directory on a device as an IFileNode. It takes attributes from the
 * device file info and does all I/O through the device. RelativePath climbs FileParent while the
 * parent is still a DeviceFileNode and joins names with '/'. That path is the one passed to
 * ReadFile, ListFiles, WriteFile, DeleteFile and MoveFile. Paste writes through the device and
 * then re-lists the folder to build a node for the new entry. Icons are cached per lowercase
 * extension in two static tables that all instances share.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Explorer.Win32;
using Cognex.Explorer.Framework;
using System.Linq;

namespace Cognex.Explorer
{
	/// <summary>
    /// File node for a file or folder stored on a device.
	/// </summary>
	public class DeviceFileNode : IFileNode
	{
		private readonly ISolmetorDevice mSensor;
		private readonly ISolmetorDeviceFileInfo mFile;
		private readonly ISolmetorExplorer mExplorer;
		/// <summary>
		/// Not readonly because Rename replaces it after a successful move; it starts as the file
		/// info's DisplayName.
		/// </summary>
		private string mText;
		private readonly IFileNode mParent;

		public event EventHandler FileListChanged;
        private void FireFileListChanged()
        {
            if (FileListChanged != null)
            {
                FileListChanged(this, EventArgs.Empty);
            }
        }

		#region constructors
		public DeviceFileNode(IFileNode parent, ISolmetorExplorer explorer, ISolmetorDevice sensor, ISolmetorDeviceFileInfo file)
		{
			mParent = parent;
            mExplorer = explorer;
            this.mSensor = sensor;
			mFile = file;
			mText = file.DisplayName;
		}

		/// <summary>
		/// Icon caches keyed by lowercase extension including the dot, such as ".bmp", kept
		/// separately for small and large icons and shared by every node. Writes in GetIcon lock
		/// the table's SyncRoot.
		/// </summary>
		static readonly Hashtable sSmallIconTable = new Hashtable();
		static readonly Hashtable sLargeIconTable = new Hashtable();
		#endregion

		#region internal properties
		public ISolmetorDevice Sensor
		{
            get { return this.mSensor; }
		}
		#endregion

		#region private properties
        // returns a path delimited with '/'
        private string RelativePath
        {
            get 
            {
                // Walks upward from this node, prefixing each ancestor's name, and stops at the
                // first non-DeviceFileNode parent, whose own name is never included. Example:
                // "a.job" under "jobs" under a root named "/" goes "a.job", then "jobs/a.job",
                // then "/jobs/a.job". Without a "/" root, "a.job" under "jobs" gives "jobs/a.job".
                IFileNode node = this;
                string relativePath = null;
                do
                {
                    // The first pass takes this node's own name with no separator.
                    if (relativePath == null)
                    {
                        relativePath = node.Text;
                    }
                    else
                    {
                        string separator = node.Text;
                        // A root named "/" already serves as the separator, so no second slash is
                        // added after it.
                        if (!node.IsRootDirectory())
                        {
                            separator += "/";
                        }
                        relativePath = separator + relativePath;
                    }
                    node = node.FileParent;
                }
                while (node is DeviceFileNode);

                return relativePath;
            }
		}
		#endregion

		#region public properties and methods
        #region ISolmetorExplorerFolder Members

        public bool ThreadSafe
        {
            get { return true; }
        }

        public string Text
		{
			get {return mText;}
		}

		public IFileNode FileParent
		{
			get {return mParent;}
		}

		public string Path
		{
			get 
            {
                // Unlike RelativePath, this recurses through any parent type, so the result starts
                // with the parent's full Path and reaches up into the DeviceNode's path. A parent
                // path "P" and name "a" give "P/a".
                string path = mParent.Path;
                if (!mParent.IsRootDirectory())
                {
                    path += "/";
                }
                return path + Text; 
            }
		}

        public string TargetPath
        {
            get { return Path; }
        }
        public string TargetPathForDisplay
        {
            get
            {
                // Builds the display path the same way, but on the parent's TargetPathForDisplay.
                string path = mParent.TargetPathForDisplay;
                if (!mParent.IsRootDirectory())
                {
                    path += "/";
                }
                return path + Text;
            }
        }

        /// <summary>
        /// Copies the device file into the TEMP folder under this node's name and returns that
        /// local path. File.Create truncates any existing file of the same name. Exceptions from
        /// the device read or the local write propagate to the caller.
        /// </summary>
        public string GetClipboardPath()
		{
            // attempt to extract the file to the temp folder
            using (Stream s = mSensor.ReadFile(mExplorer, this.RelativePath))
            {
            // Setting Position throws on a stream that cannot seek, so this needs ReadFile to
            // return a seekable stream.
            s.Position = 0;
            string path = FileNode.GetAbsoluteFileName(System.Environment.ExpandEnvironmentVariables(System.Environment.GetEnvironmentVariable("TEMP")),
                this.Text);
            using (FileStream newFile = File.Create(path))
            {
            byte[] buffer = new byte[8192];
            int numBytes = -1;
            // Copies in 8192-byte chunks until Read returns 0 at end of stream.
            while ((numBytes = s.Read(buffer, 0, buffer.Length)) > 0)
            {
                newFile.Write(buffer, 0, numBytes);
            }
            newFile.Close();
            }
            s.Close();
            return path;
            }
		}

        public object GetIcon(bool large)
        {
            // check the cache
            object o = null;
            // Only files whose name has a dot use the cache; "Photo.BMP" yields the key ".bmp".
            // Directories and names without a dot leave ext null, so they are never cached and are
            // looked up again on each call.
            string ext = null;
            bool isFile = this.IsFile;
            string text = Text.ToLower();
            if (isFile)
            {
                    int pos = text.LastIndexOf('.');
                    if (pos != -1)
                    {
                        ext = text.Substring(pos);
                        if (large)
                        {
                            o = sLargeIconTable[ext];
                        }
                        else
                        {
                            o = sSmallIconTable[ext];
                        }
                    }
            }

            // if not in the cache, get it from the device
            if (o == null)
            {
                // The device's own icon wins; only when it returns null does the shell lookup by
                // file name run.
                o = this.mFile.GetIcon(large);

                if (o == null)
                {
                    // fall back to iconlib lookup
                    Icon icon;
                    if (SafeNativeMethods.TryGetIcon(Text, large, out icon))
                    {
                        o = icon;
                    }
                }

                // cache it for future calls
                if ((ext != null) && (o != null))
                {
                    if (large)
                    {
                        lock (sLargeIconTable.SyncRoot)
                        {
                            sLargeIconTable[ext] = o;
                        }
                    }
                    else
                    {
                        lock (sSmallIconTable.SyncRoot)
                        {
                            sSmallIconTable[ext] = o;
                        }
                    }
                }
            }
            return o;
		}

        public IFileNode[] GetFileNodes(string filter)
		{
			// A file has no children and yields null. A directory lists its entries from the
			// device with the filter and wraps each one in a new child node on every call.
			if(IsDirectory)
			{
                ISolmetorDeviceFileInfo[] files = this.mSensor.ListFiles(this.mExplorer, this.RelativePath, filter);
                IFileNode[] folders = new IFileNode[files.Length];
                for (int i = 0; i < files.Length; i++)
                {
                    folders[i] = new DeviceFileNode(this, this.mExplorer, this.mSensor, files[i]);
                }
				return folders;
			}
			else
			{
				return null;
			}
		}

		public Image GetThumbnail()
		{
			Image thumbnail = null;
			if(this.IsFile)
			{
				// Thumbnails are attempted only for names ending in .bmp or .jpg, compared in
				// lowercase; every other file gets null.
				string fileText = Text.ToLower();
				if(fileText.EndsWith(".bmp") || fileText.EndsWith(".jpg"))
				{
					// Any read or decode failure is swallowed and leaves the thumbnail null.
					try
					{
                        using (Stream stream = mSensor.ReadFile(mExplorer, this.RelativePath))
                        {
                        // The whole file is copied into memory, and the copy stays undisposed
                        // because GDI+ requires the source stream of Image.FromStream to stay open
                        // while the image is used.
                        MemoryStream copy = new MemoryStream();
                        byte[] buffer = new byte[8192];
                        int numBytes;
                        while ((numBytes = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            copy.Write(buffer, 0, numBytes);
                        }
                        copy.Position = 0;
                        Image image = Image.FromStream(copy);
                        thumbnail = image;
                        stream.Close();
                        }
					}
					catch(Exception)
					{
					}
				}
			}
			return thumbnail;
		}

		public bool IsFile
		{
			// IsFile and IsDirectory test the same Directory flag, so exactly one of them is true.
			get {return (( mFile.Attributes & SolmetorDeviceFileAttributes.Directory) == 0);}
		}

		public bool IsDirectory
		{
            get { return ((mFile.Attributes & SolmetorDeviceFileAttributes.Directory) == SolmetorDeviceFileAttributes.Directory); }
		}

		public bool IsShortcut
		{
			get {return false;}
		}

		public bool CanCreateFolder
		{
			get {return false;}
		}

		public bool CanBeCut
		{
			get {return false;}
		}
		public bool CanBeCopied
		{
			// Only files can be copied; directories answer false.
			get {return IsFile;}
		}
		public bool CanBeDeleted
		{
            get { return ((mFile.Attributes & SolmetorDeviceFileAttributes.CanDelete) != 0); }
		}
		public bool CanBeRenamed
		{
            get { return ((mFile.Attributes & SolmetorDeviceFileAttributes.CanRename) != 0); }
		}
        public bool CanPaste(IDataObject data)
        {
            // We can accept a paste if we are a directory and 
            // the data object contains a file path and we can write to the device
            bool retVal = false;
            // A paste needs four things: this node is a directory, data is not null, the device
            // allows writing, and the data carries files. The && order skips the device query for
            // non-directories and null data.
            if (IsDirectory && (data != null) && mSensor.IsAllowed(SolmetorDeviceExplorerAction.Write))
            {
                retVal = data.HasFiles();
            }

            return retVal;
        }
        public bool CanPasteFile(string fileName)
        {
            // Filename validity is decided by the device.
            return this.IsDirectory && this.mSensor.ValidateFilename(fileName);
        }
		public bool CanWrite
		{
			// CanWrite, CanDelete and CanRename all simply mirror IsDirectory.
			get {return IsDirectory;}
		}
		public bool CanDelete
		{
			get {return IsDirectory;}
		}
		public bool CanRename
		{
			get {return IsDirectory;}
		}

		public IFileNode Paste(string path)
		{
			// Returns null before opening the local file when this is not a directory. The local
			// stream is disposed once the overload below returns.
			if(!IsDirectory)
			{
				return null;
			}
		
			using(FileStream f = File.OpenRead(path))
			{
				return Paste(path, f);
			}
		}

		public IFileNode Paste(string path, Stream stream)
        {
            if (!IsDirectory)
            {
                return null;
            }
            
            // Keeps only the text after the last '\' or '/', so "C:\tmp\a.job" becomes "a.job".
            // Under a root "/" the target is "/a.job", and under "/jobs" it is "/jobs/a.job".
            string simpleName = FileNode.GetSimpleName(path);
			string newRelativePath = this.RelativePath + (this.IsRootDirectory() ? "" : "/") + simpleName;

            mSensor.WriteFile(mExplorer, newRelativePath, stream);

            // find the newly added file and add it to the tree
            ISolmetorDeviceFileInfo[] fileInfos = this.mSensor.ListFiles(this.mExplorer, this.RelativePath, string.Empty);
            ISolmetorDeviceFileInfo fileInfo = fileInfos.FirstOrDefault(f => f.Path.Equals(simpleName));
            if (fileInfo == null)
            {
                return null;
            }

            return new DeviceFileNode(this, this.mExplorer, this.mSensor, fileInfo);
		}

		public void Delete(string path)
		{
			// Only the last segment of path is used, and it is resolved inside this node's
			// RelativePath. A path ending in a separator gives an empty name and deletes nothing.
			string fileName = FileNode.GetSimpleName(path);	
            if (!string.IsNullOrEmpty(fileName))
            {
                string fullPath = this.RelativePath + "/" + fileName;
                mSensor.DeleteFile(mExplorer, fullPath);
            }
		}
		public bool Rename(string newName)
        {
            bool bRenamed = false;

            try
            {
                // Under another DeviceFileNode the new path is that parent's RelativePath plus "/"
                // plus newName; directly under a non-DeviceFileNode parent it is newName alone.
                // mText changes only after MoveFile returns. Any exception leaves the name
                // unchanged and yields false.
                string newRelativePath = newName;
                if (FileParent is DeviceFileNode)
                {
                    DeviceFileNode devParent = FileParent as DeviceFileNode;
                    newRelativePath = devParent.RelativePath + "/" + newName;
                }
                this.mSensor.MoveFile(mExplorer, this.RelativePath, newRelativePath);
                mText = newName;
                bRenamed = true;
            }
            catch
            {
                //catch any exception such as "already exists" and do 
                //not change the name.
            }

            return bRenamed;
		}

		public string Size
		{
			get
			{
                // A size of -1 is shown as an empty string; any other value is shown as its
                // decimal digits.
                int size = mFile.Size;
                if (size == -1)
                {
                    return string.Empty;
                }
                return size.ToString();
			}
		}
		public string Type
		{
			get
			{
                return mFile.TypeString;
			}
		}
		public string DateModified
		{
			get
			{
				return "";
			}
		}
		#endregion
        #endregion
    }
}

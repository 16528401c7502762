/*
 * Presents one device enumerator as a read-only top-level folder in the explorer tree. Its name
 * and path both come from the enumerator's group name, and it has no parent. Every cut, copy,
 * paste, delete, rename and write query answers false or null. Listing its contents asks the
 * enumerator for its current sensor list, wraps each device in a DeviceNode whose parent is this
 * node, and sorts the wrappers with this class's own case-insensitive Compare.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Cognex.Explorer
{
	/// <summary>
	/// File node that groups the devices of one device enumerator.
	/// </summary>
	public class DeviceEnumeratorFileNode : IFileNode, IComparer
	{
		/// <summary>
		/// Source of this node's name, icons and child devices; it is read on each access rather
		/// than copied into fields.
		/// </summary>
		private readonly ISolmetorDeviceEnumerator mEnumerator;

		public event EventHandler FileListChanged;
        private void FireFileListChanged()
        {
            if (FileListChanged != null)
            {
                FileListChanged(this, EventArgs.Empty);
            }
        }

		public DeviceEnumeratorFileNode(ISolmetorDeviceEnumerator enumerator)
		{
			mEnumerator = enumerator;
		}

		public ISolmetorDeviceEnumerator Enumerator
		{
			get {return mEnumerator;}
		}

        #region IFileNode Members
        public bool ThreadSafe
        {
            get { return true; }
        }

        public string Text
		{
			get {return mEnumerator.GroupName;}
		}

		public IFileNode FileParent
		{
			// A null parent makes this node a tree root, so GetRootNode stops here and GetLevel
			// returns 0 for it.
			get {return null;}
		}

		public string Path
		{
			// Path is the same group name as Text, and both TargetPath and TargetPathForDisplay
			// return it unchanged.
			get {return mEnumerator.GroupName;}
		}

        public string TargetPath
        {
            get { return Path; }
        }
        public string TargetPathForDisplay
        {
            get { return Path; }
        }

		public string GetClipboardPath()
		{
			return null;
		}

		public object GetIcon(bool large)
		{
			// false selects the enumerator's small image and true selects its large one.
			if(!large)
				return mEnumerator.Image;
			else
				return mEnumerator.LargeImage;
		}

		public Image GetThumbnail()
		{
			return null;
		}

        /// <summary>
        /// Builds fresh DeviceNode wrappers from the current sensor list on every call, and the
        /// filter argument plays no part. Each DeviceNode subscribes to its sensor's
        /// FileListChanged in its constructor and removes that handler only in Dispose(true).
        /// </summary>
        public IFileNode[] GetFileNodes(string filter)
		{
			ArrayList nodes = new ArrayList();

            ISolmetorDevice[] sensors = mEnumerator.GetSensorList();
            for (int i = 0; i < sensors.Length; i++)
            {
                // The enumerator's ExplorerContext is handed to each DeviceNode as the explorer it
                // passes on to device calls.
                nodes.Add(new DeviceNode(this.mEnumerator.ExplorerContext, this, sensors[i]));
            }

			// ArrayList.Sort calls Compare below with this node as the comparer, so the children
			// come back ordered by lowercased device name.
			nodes.Sort(this);
            return (IFileNode[])nodes.ToArray(typeof(IFileNode));
		}

		public bool IsDirectory
		{
			get {return true;}
		}
		public bool IsShortcut
		{
			get {return false;}
		}
		public bool IsFile
		{
			get {return false;}
		}

		public bool CanBeCut
		{
			get {return false;}
		}
		public bool CanBeCopied
		{
			get {return false;}
		}
		public bool CanBeDeleted
		{
			get {return false;}
		}
		public bool CanBeRenamed
		{
			get {return false;}
		}
		public bool CanCreateFolder
		{
			get {return false;}
		}
		public bool CanPaste(IDataObject data)
		{
			return false;
		}
        public bool CanPasteFile(string fileName)
        {
            return false;
        }
		public bool CanWrite
		{
			get {return false;}
		}
		public bool CanDelete
		{
			get {return false;}
		}
		public bool CanRename
		{
			get {return false;}
		}

		public IFileNode Paste(string path)
		{
			return null;
		}

		public IFileNode Paste(string path, Stream stream)
		{
			return null;
		}

		public void Delete(string path)
		{
		}
		public bool Rename(string newName)
		{
			return false;
		}

		public string Size
		{
			get
			{
				// Size, Type and DateModified are empty strings, so these columns show blank for
				// an enumerator.
				return "";
			}
		}
		public string Type
		{
			get
			{
				return "";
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

        #region IComparer Members

        /// <summary>
        /// Lowercases both device names before comparing them, so "Camera2" sorts before "lights"
        /// because "c" sorts before "l". A pair that is not two DeviceNodes compares as equal (0).
        /// </summary>
        public int Compare(Object x, Object y)
        {
            //Display the device name in a sorted order.
            DeviceNode node_x = x as DeviceNode;
            DeviceNode node_y = y as DeviceNode;

            if (node_x != null && node_y != null)
            {
                return node_x.Text.ToLower().CompareTo(node_y.Text.ToLower());
            }

            return 0;
        }

        #endregion
    }
}

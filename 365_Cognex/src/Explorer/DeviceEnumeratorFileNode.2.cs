/*
 * Presents a device enumerator as a read-only directory node in the explorer tree, using the
 * enumerator's group name as both its label and its path. Listing its contents asks the enumerator
 * for its current sensor list, wraps each device in a DeviceNode that takes this node as parent,
 * and sorts the results with this class's own name comparison. Every editing capability reports
 * false, and the editing operations return null or false or do nothing, so the node only supports
 * browsing.
 */
namespace Cognex.Explorer
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;

	public class DeviceEnumeratorFileNode : IFileNode, IComparer
	{
		public event EventHandler FileListChanged;
		private void FireFileListChanged()
		{
			// Checking for subscribers first avoids invoking a null delegate when no handler is
			// attached.
			if (FileListChanged != null)
			{
				FileListChanged(this, EventArgs.Empty);
			}
		}
		private ISolmetorDeviceEnumerator mEnumerator;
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
			get {return null;}
		}

		public string Path
		{
			get {return mEnumerator.GroupName;}
		}

		public string TargetPath
		{
			get {return Path;}
		}

		public string GetClipboardPath()
		{
			return null;
		}

		public object GetIcon(bool large)
		{
			// The large flag selects the enumerator's LargeImage; otherwise its ordinary Image is
			// returned.
			return (large) ? mEnumerator.LargeImage : mEnumerator.Image;
		}

		public Image GetThumbnail()
		{
			return null;
		}

		/// <summary>
		/// Each call builds new DeviceNode objects from the enumerator's current list, so an empty
		/// list gives an empty array.
		/// </summary>
		public IFileNode[] GetFileNodes(string filter)
		{
			ArrayList list = new ArrayList();
			ISolmetorDevice[] devices = mEnumerator.GetSensorList();
			foreach (ISolmetorDevice device in devices)
			{
				list.Add(new DeviceNode(mEnumerator.ExplorerContext, this, device));
			}
			// Passing this class as the IComparer makes the sort use Compare below.
			list.Sort(this);
			return (IFileNode[]) list.ToArray(typeof(IFileNode));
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

		public void Delete(string path)
		{
		}

		public bool Rename(string newName)
		{
			return false;
		}

		public string Size
		{
			get { return ""; }
		}

		public string Type
		{
			get {return "";}
		}

		public string DateModified
		{
			get {return "";}
		}

		#endregion

		#region IComparer Members

		/// <summary>
		/// Orders two DeviceNode objects by their lower-cased Text, so "Cam2" and "cam1" sort as
		/// cam1 before Cam2; if either argument is not a DeviceNode, the pair is treated as equal.
		/// </summary>
		public int Compare(object x, object y)
		{
			DeviceNode dx = x as DeviceNode;
			DeviceNode dy = y as DeviceNode;
			if (dx != null && dy != null)
			{
				return dx.Text.ToLower().CompareTo(dy.Text.ToLower());
			}
			return 0;
		}

		#endregion
	}
}

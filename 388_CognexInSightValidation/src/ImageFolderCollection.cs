/*
 * Holds the image folders of one ValidationInfo in order and keeps their names distinct. Every add
 * or insert path runs the name through AdjustName, binds the folder to this collection's
 * ValidationInfo, and only then stores it. Remove and Clear unbind folders by clearing their
 * ValidationInfo. The name indexer provides the lookup that ImageFolder's Name setter uses to
 * refuse a duplicate.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cognex.InSight.Validation
{
	[Serializable]
	public class ImageFolderCollection : IEnumerable<ImageFolder>
	{
		private ValidationInfo mInfo;

		internal ImageFolderCollection(ValidationInfo info)
		{
			mInfo = info;
		}

		#region IEnumerable<ImageFolder> Members

		public IEnumerator<ImageFolder> GetEnumerator()
		{
			return mFolders.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return mFolders.GetEnumerator();
		}

		#endregion

		#region Collection Changing
		List<ImageFolder> mFolders = new List<ImageFolder>();

		/// <summary>
		/// Tries baseName, then baseName_1 up to baseName_99, and returns the first one no folder
		/// uses, or null when all 100 are taken. Example: with "New Folder" and "New Folder_1"
		/// present, i=0 and i=1 both hit, and i=2 returns "New Folder_2". The comparison is ordinal
		/// and case-sensitive.
		/// </summary>
		private string AdjustName(string baseName)
		{
			string name = baseName;
			bool nameInUse = true;
			for(int i = 0;i < 100 && nameInUse != false;i++)
			{
				nameInUse = false;
				if(i > 0)
				{
					name = string.Format("{0}_{1}",baseName, i);
				}
				foreach(ImageFolder folder in mFolders)
				{
					if(folder.Name.Equals(name))
					{
						nameInUse = true;
						break;
					}
				}
			}
			if(nameInUse)
			{
				name = null;
			}
			return name;
		}

		public ImageFolder Add()
		{
			ImageFolder folder = null;
			string name = AdjustName("New Folder");
			// When no free name exists, nothing is added and null is returned; the other overloads
			// drop the folder silently.
			if(name != null)
			{
				folder = new ImageFolder(name);
				folder.ValidationInfo = mInfo;
				mFolders.Add(folder);
			}

			return folder;
		}
		public void Add(string name)
		{
			name = AdjustName(name);
			if(name != null)
			{
				ImageFolder folder = new ImageFolder(name);
				folder.ValidationInfo = mInfo;
				mFolders.Add(folder);
			}
		}
		public void Add(ImageFolder folder)
		{
			if(!mFolders.Contains(folder))
			{
				string name = AdjustName(folder.Name);
				if(name != null)
				{
					// The name is set before ValidationInfo is bound, so for a new or removed
					// folder, whose ValidationInfo is null, the setter's duplicate check cannot
					// reject the adjusted name.
					folder.Name = name;
					folder.ValidationInfo = mInfo;
					mFolders.Add(folder);
				}
			}
		}

		public void Insert(int index, ImageFolder folder)
		{
			if(!mFolders.Contains(folder))
			{
				string name = AdjustName(folder.Name);
				if(name != null)
				{
					folder.Name = name;
					folder.ValidationInfo = mInfo;
					mFolders.Insert(index, folder);
				}
			}
		}
		public int IndexOf(ImageFolder folder)
		{
			return mFolders.IndexOf(folder);
		}
		public bool Remove(ImageFolder folder)
		{
			bool removed = false;
			if(mFolders.Contains(folder))
			{
				// Unbinding also clears the ValidationInfo of the folder's image results through
				// the ImageFolder setter.
				folder.ValidationInfo = null;
				removed = mFolders.Remove(folder);
			}
			return removed;
		}
		public void RemoveAt(int index)
		{
			ImageFolder folder = mFolders[index];
			if(folder != null)
			{
				Remove(folder);
			}
		}
		public void Clear()
		{
			foreach(ImageFolder folder in mFolders)
			{
				folder.ValidationInfo = null;
			}
			mFolders.Clear();
		}
		#endregion

		public int Count 
		{
			get
			{
				return mFolders.Count;
			}
		}
		public ImageFolder this[int index]
		{
			get
			{
				return mFolders[index];
			}
		}

		/// <summary>
		/// Returns null when no folder has the name.
		/// </summary>
		public ImageFolder this[string name]
		{
			get
			{
				ImageFolder folder = null;
				foreach (ImageFolder folderTemp in mFolders)
				{
					if (folderTemp.Name.Equals(name))
					{
						folder = folderTemp;
						break;
					}
				}

				return folder;
			}
		}
	}
}

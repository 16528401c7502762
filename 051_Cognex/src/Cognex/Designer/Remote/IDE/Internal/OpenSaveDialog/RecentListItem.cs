/*
 * Records one recently used project: its path or URI, the device it belongs to and when it was
 * last opened. Equality compares local file paths loosely and everything else exactly, and the
 * hash code is built to match, so LINQ Distinct can merge entries that name the same file on the
 * same device.
 */
using System;
using System.IO;
using Cognex.Designer.IDE.Controls.RecentProjects;

namespace Cognex.Designer.Remote.IDE.Internal.OpenSaveDialog
{
	public class RecentListItem : IRecentItem
	{
		private string path;

		private string deviceId;

		private DateTime lastAccessTime;

		public string Path
		{
			get
			{
				return path;
			}
			set
			{
				path = value;
			}
		}

		public string DeviceID
		{
			get
			{
				return deviceId;
			}
			set
			{
				deviceId = value;
			}
		}

		public DateTime LastAccessTime
		{
			get
			{
				return lastAccessTime;
			}
			set
			{
				lastAccessTime = value;
			}
		}

		public override bool Equals(object obj)
		{
			if (!(obj is RecentListItem recentListItem))
			{
				return false;
			}
			// Both paths are parsed as URIs. When both are file URIs, the paths are normalized
			// with GetFullPath and compared ignoring case, and so are the device IDs; for example,
			// C:\Jobs\a.job and c:\jobs\A.JOB on the same device are equal.
			Uri ownUri = new Uri(Path);
			Uri uri = new Uri(recentListItem.Path);
			if (ownUri.IsFile && uri.IsFile)
			{
				string fullPath = System.IO.Path.GetFullPath(Path);
				string fullPath2 = System.IO.Path.GetFullPath(recentListItem.Path);
				if (!string.Equals(fullPath, fullPath2, StringComparison.OrdinalIgnoreCase))
				{
					return false;
				}
				return recentListItem.DeviceID.Equals(DeviceID, StringComparison.OrdinalIgnoreCase);
			}
			// Non-file URIs, or one file and one non-file URI, compare path and device ID exactly.
			if (!recentListItem.Path.Equals(Path))
			{
				return false;
			}
			return recentListItem.DeviceID.Equals(DeviceID);
		}

		public override int GetHashCode()
		{
			// A file path hashes its lowercased full path, so paths that are equal ignoring case
			// hash alike. The device ID is left out of the hash, which still gives equal items
			// equal hashes.
			if (!new Uri(Path).IsFile)
			{
				return Path.GetHashCode();
			}
			return System.IO.Path.GetFullPath(Path).ToLower().GetHashCode();
		}
	}
}

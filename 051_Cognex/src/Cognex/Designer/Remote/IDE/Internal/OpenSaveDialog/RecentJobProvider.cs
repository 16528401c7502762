/*
 * Keeps a shared, per-device list of recently used projects and writes it to a file after each
 * change. Saving a project puts a new entry at the front, merges duplicates using RecentListItem
 * equality and trims each device to six entries. The context-aware view filters the list to the
 * active controller's device.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.Linq;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Controls.RecentProjects;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.FileSystem;

namespace Cognex.Designer.Remote.IDE.Internal.OpenSaveDialog
{
	[Export]
	[Export(typeof(IRecentProjectProvider))]
	[Shared]
	public class RecentJobProvider : IRecentProjectProvider
	{
		private readonly IApplicationFolders applicationFolders;

		private readonly ISerializer serializer;

		private readonly IActiveController activeController;

		private readonly string recentListPath;

		private List<RecentListItem> recentList;

		private readonly IFileExistenceVerifier fileExistenceVerifier;

		public IRecentItem[] RecentList => recentList.ToArray();

		public IRecentItem[] ContextAwareList
		{
			get
			{
				// Only entries for the active controller's MAC ID are shown, newest access first
				// and capped at six; entries with no path are skipped.
				return (from x in recentList.OfType<RecentListItem>()
					where x.Path != null && x.DeviceID.Equals(activeController.Info.MacId)
					orderby x.LastAccessTime descending
					select x).Take(6).ToArray();
			}
		}

		public void SaveRecentProject(string projectPath)
		{
			string macId = activeController.Info.MacId;
			// A null path or a missing MAC ID leaves the list unchanged and nothing is written.
			if (projectPath == null)
			{
				return;
			}
			if (macId == null)
			{
				return;
			}
			recentList.Insert(0, new RecentListItem
			{
				Path = projectPath,
				DeviceID = macId,
				LastAccessTime = DateTime.Now
			});
			// Distinct merges entries that are equal under RecentListItem.Equals, so reopening a
			// path already listed for the same device leaves one entry. Grouping keeps the source
			// order within each device, so Take(6) keeps that device's six front entries.
			List<RecentListItem> list = new List<RecentListItem>();
			foreach (IGrouping<string, RecentListItem> item in (from x in recentList.Distinct()
				group x by x.DeviceID).ToList())
			{
				foreach (RecentListItem current in item.Take(6))
				{
					list.Add(current);
				}
			}
			recentList = list;
			SaveRecentList();
		}

		private void SaveRecentList()
		{
			// File.Create truncates an existing file, so the file holds only the current in-memory
			// list.
			using (FileStream fileStream = File.Create(recentListPath))
			{
				serializer.Serialize(recentList, fileStream);
			}
		}

		public void RemoveProjectFromRecentList(string path)
		{
			// Matches by exact path string across every device, unlike the case-insensitive
			// file-path equality used when merging duplicates.
			recentList.RemoveAll((RecentListItem recentListItem) => path == recentListItem.Path);
			SaveRecentList();
		}

		public IFileExistenceVerifier FileExistenceVerifier => fileExistenceVerifier;

		private void LoadRecentList()
		{
			// Any read or deserialization error is swallowed and leaves the current list as it is;
			// a file that deserializes to null yields an empty list.
			try
			{
				if (!File.Exists(recentListPath))
				{
					return;
				}
				using (FileStream stream = File.OpenRead(recentListPath))
				{
					recentList = serializer.Deserialize<List<RecentListItem>>(stream) ?? new List<RecentListItem>();
				}
			}
			catch
			{
			}
		}
	}
}

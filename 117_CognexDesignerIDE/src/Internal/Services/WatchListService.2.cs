using System.Collections.ObjectModel;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.IDE.Internal.Services
{
	/// <summary>
	/// Service for maintaining the WatchList
	/// </summary>
	[Layer(ApplicationLayer.Document, -500000d)]
	[TypeName("WatchList")]
	public class WatchListService : ProjectComponentContainerService
	{
		/// <summary>
		/// Handles the ComponentRemoved event of the Components control.
		/// Removes a watch tag if the tag has been deleted.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="ComponentEventArgs"/> instance containing the event data.</param>
		private void OnComponentRemoved(object sender, ComponentEventArgs e)
		{
			WatchedTag removedTag;
			if (WatchedTags != null)
			{
				// Entries are matched by exact, case-sensitive name here, unlike the
				// case-insensitive check when adding.
				removedTag = WatchedTags.FirstOrDefault(p => p.Name == e.Handle.Name);
				if (removedTag != null)
				{
					// Remove this tag from the list.
					WatchedTags.Remove(removedTag);
				}
			}
		}

		/// <summary>
		/// set the InternalSaveList to the ObserableCollection WatchList.
		/// </summary>
		[Saved]
		public WatchedTag[] InternalSaveList
		{
			get
			{
				// The saved snapshot is a copy, so later list changes do not alter what was handed
				// out.
				return WatchedTags.ToArray();
			}
			set
			{
				WatchedTag[] savedTags;
				// Initialize the WatchList, it contains the WatchTag names saved during ProjectSave
				WatchedTags.Clear();
				savedTags = value;
				foreach (WatchedTag savedTag in savedTags)
				{
					// The WatchList will maintain this order.
					WatchedTags.Add(savedTag);
				}
			}
		}

		/// <summary>
		/// WatchedTags is set to the ObserableCollection WatchList.
		/// </summary>
		public ObservableCollection<WatchedTag> WatchedTags { get; set; }

		/// <summary>
		/// Takes a tag address and if that tag is valid and not already on the list adds a WatchTag to the WatchList under that key (name).
		/// </summary>
		/// <param name="tagAddress">The tag address.</param>
		/// <returns><see langword="true"/> if the tag is on the list or has been successfully added</returns>
		public bool TryAddToWatchList(string tagAddress)
		{
			WatchedTag watchedTag;
			// Duplicate check is case-insensitive and ignores entries with a null or empty name,
			// so an address differing only in case counts as already watched.
			if (!WatchedTags.Where(w => !string.IsNullOrEmpty(w.Name)).Any(w => string.Equals(w.Name, tagAddress, System.StringComparison.OrdinalIgnoreCase)))
			{
				// Only an address that exists in the register and resolves to an ITag is added;
				// any other component or an unknown address returns false.
				if (Register.Exists(tagAddress) && Register.GetComponent(tagAddress) is ITag)
				{
					watchedTag = new WatchedTag();
					watchedTag.Name = tagAddress;
					WatchedTags.Add(watchedTag);
					return true;
				}
				return false;
			}
			// An address already on the list also returns true, so callers cannot tell "added"
			// from "already present".
			return true;
		}

		/// <summary>
		/// Applies the specified content.
		/// </summary>
		/// <param name="content">The content.</param>
		/// <param name="largeObjects">The large objects.</param>
		public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
		{
			// Get the saved state, the WatchList
			base.Apply(content, largeObjects);
		}

		/// <summary>
		/// Called when a new project is started.
		/// </summary>
		protected override void OnNewProjectStarted()
		{
			// Set the Initial Values of the WatchList, to a blank array.
			InternalSaveList = new WatchedTag[0];
			// The list is emptied before the base handling runs.
			base.OnNewProjectStarted();
		}

		/// <summary>
		/// Gets the name of the service.
		/// </summary>
		/// <returns>the name of the service</returns>
		protected override string GetServiceName()
		{
			return Strings.WatchList;
		}
	}
}

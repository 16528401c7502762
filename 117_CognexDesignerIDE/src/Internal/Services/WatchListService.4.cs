using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Composition;
using System.Collections.ObjectModel;

using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Taglist;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;

using Cognex.Designer.Utils;
using Cognex.Designer.IDE.Internal.Services;


namespace Cognex.Designer.IDE.Internal.Services
{
	[Layer(ApplicationLayer.Extension, -500000d)]
	[TypeName("WatchList")]
	public class WatchListService : ProjectComponentContainerService
	{
		/// <summary>
		/// Save info
		/// </summary>
		[Saved]
		public WatchedTag[] InternalSaveList { get => WatchedTags.ToArray();
			// Replaces the whole list rather than merging, so loading a saved array never keeps
			// tags from the previous project. A null value throws here.
			set {
				WatchedTags.Clear();
				WatchedTag[] temp = value;
				for (int i = 0; i < temp.Length; i++) {
					var item = temp[i];
					WatchedTags.Add(item);
				}
			}
		}

		private ObservableCollection<WatchedTag> _watchedTags = new ObservableCollection<WatchedTag>();
		public ObservableCollection<WatchedTag> WatchedTags
		{
			get => _watchedTags;
			set => _watchedTags = value;
		}

		/// <summary>
		/// Enter the specified tag address into the Watch List and return true if it is already watched
		/// or exists as a tag in the project
		/// </summary>
		/// <param name="tagAddress">Full name of tag to be added to Watch List</param>
		public bool TryAddToWatchList(string tagAddress)
		{
			//Check if tag is already contained in the saved list
			if (WatchedTags.Where(w => !string.IsNullOrEmpty(w.Name)).Any(w => w.Name.Equals(tagAddress, StringComparison.OrdinalIgnoreCase)))
				return true;

			// Addresses that are not in the project are refused, so the saved list only gains
			// names that resolved when added.
			if (!RegisterProject.Exists(tagAddress))
				return false;

			// An address can exist yet name a component that is not a tag; those are refused
			// rather than watched.
			if (RegisterProject.GetComponent(tagAddress) is ITag)
			{
				//Add the tag to our list of WatchedTags for persistance
				var watchedTag = new WatchedTag();
				watchedTag.Name = tagAddress;
				WatchedTags.Add(watchedTag);
				return true;
			}
			return false;
		}

		#region IProjectLoadSave

		public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
		{
			base.Apply(content, largeObjects);
		}
		#endregion

		#region overrides
		protected override void OnNewProjectStarted()
		{
			//Initialize service to empty save list
			InternalSaveList = new WatchedTag[0];
			base.OnNewProjectStarted();
		}

		protected override string GetServiceName()
		{
			return Services.WatchList;
		}
		#endregion overrides

		private void handleComponentChanged(object sender, ComponentEventArgs e)
		{
			// Name is compared with ordinal, case-sensitive equality here, while adding ignores
			// case, so only an exact-case match is removed. Only the first match goes.
			var watched = _watchedTags?.FirstOrDefault(p => (string)p.Name == e.Handle.Name);
			if (watched != null)
				_watchedTags.Remove(watched);
		}
	}
}

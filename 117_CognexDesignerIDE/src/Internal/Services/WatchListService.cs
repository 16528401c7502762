/*
 * Keeps a project-level list of watched tags in an observable collection, which is saved with the
 * project through InternalSaveList. Tags are added only through TryAddToWatchList, which checks
 * the register. A tag leaves the list when the register reports that a component with the same
 * name is being removed, and starting a new project empties the list.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Cognex.Designer.IDE.Internal.Services
{
	[Layer(ApplicationLayer.Project, -500000.0)]
	[TypeName("WatchList")]
	public class WatchListService : ProjectComponentContainerService
	{
		public const string DisplayName = "WatchListService";

		private readonly IRegister mRegister;

		private ObservableCollection<WatchedTag> mWatchedTags;

		/// <summary>
		/// Static, so each new service instance replaces the provider seen by all instances.
		/// </summary>
		private static ITagValueProvider mTagValueProvider;

		[Saved]
		public WatchedTag[] InternalSaveList
		{
			get
			{
				return WatchedTags.ToArray();
			}
			set
			{
				// The existing collection is cleared and refilled rather than replaced, so
				// anything observing WatchedTags sees the loaded items.
				WatchedTags.Clear();
				WatchedTag[] array = value;
				foreach (WatchedTag item in array)
				{
					WatchedTags.Add(item);
				}
			}
		}

		public ObservableCollection<WatchedTag> WatchedTags
		{
			get
			{
				return mWatchedTags;
			}
			set
			{
				mWatchedTags = value;
			}
		}

		public WatchListService(IProjectSource projectSource, IProjectOverrideConfiguration projectOverrideConfiguration, IRegister register)
			: base(projectSource, projectOverrideConfiguration)
		{
			mWatchedTags = new ObservableCollection<WatchedTag>();
			mRegister = register;
			mTagValueProvider = Cognex.ServiceLocator.Locator.Current.GetInstanceOrDefault<ITagValueProvider>();
			register.ComponentRemoving += delegate(object _, ComponentEventArgs e)
			{
				// This name comparison is case-sensitive, unlike the duplicate check in
				// TryAddToWatchList, and only the first matching entry is removed.
				WatchedTag wt = mWatchedTags?.FirstOrDefault((WatchedTag p) => p.Name == e.Handle.Name);
				if (wt != null)
				{
					WatchedTags.Remove(wt);
				}
			};
		}

		public bool TryAddToWatchList(string tagAddress)
		{
			// A name already in the list, compared ignoring case, counts as success without adding
			// a second entry. Entries with empty names are skipped.
			if (WatchedTags.Where((WatchedTag w) => !string.IsNullOrEmpty(w.Name)).Any((WatchedTag w) => w.Name.Equals(tagAddress, StringComparison.OrdinalIgnoreCase)))
			{
				return true;
			}
			// Addresses unknown to the register, or that resolve to a component that is not a tag,
			// are refused.
			if (!mRegister.Exists(tagAddress) || !(mRegister.GetComponent(tagAddress) is ITag))
			{
				return false;
			}
			WatchedTags.Add(new WatchedTag
			{
				Name = tagAddress
			});
			return true;
		}

		public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
		{
			base.Apply(content, largeObjects);
		}

		protected override void OnNewProjectStarted()
		{
			InternalSaveList = new WatchedTag[0];
			base.OnNewProjectStarted();
		}

		protected override string GetServiceName()
		{
			return "WatchListService";
		}
	}
}

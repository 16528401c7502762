/*
 * Maintains the project's persisted list of watched tags. An address is added only if it is not
 * already listed (case-insensitively) and resolves to a component that is an ITag. Persistence
 * goes through an array property that mirrors the observable collection, and starting a new
 * project empties the list.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.IDE.ViewModels;

namespace Cognex.Designer.IDE.Internal.Services
{
	[TypeName("WatchList")]
	[Layer(ApplicationLayer.Operation, -500000.0)]
	public class WatchListService : ProjectComponentContainerService
	{
		/// <summary>
		/// The setter clears and refills the existing collection instead of replacing it, so
		/// anything bound to WatchedTags sees the change.
		/// </summary>
		[Saved]
		public WatchedTag[] InternalSaveList
		{
			get 
			{
				return WatchedTags.ToArray();
			}
			set
			{
				WatchedTags.Clear();
				for (int i = 0; i < value.Length; i++)
				{
					WatchedTag item = value[i];

					WatchedTags.Add(item);
				}
			}
		}

		public ObservableCollection<WatchedTag> WatchedTags
		{
			get;
			set;
		} = new ObservableCollection<WatchedTag>();


		public bool TryAddToWatchList(string tagAddress)
		{
			// An already-watched name counts as success, comparing without case, so "Tag1" matches
			// "tag1"; unnamed entries are skipped.
			if (WatchedTags.Where((WatchedTag w) => !string.IsNullOrEmpty(w.Name)).Any((WatchedTag w) => w.Name.Equals(tagAddress, StringComparison.OrdinalIgnoreCase)))
			{
				return true;
			}
			if (!base.ComponentManager.Exists(tagAddress))
			{
				return false;
			}
			// An existing component that is not a tag is rejected.
			if(!(base.ComponentManager.GetComponent(tagAddress) is ITag))
			{
				return false;
			}

			WatchedTag item = new WatchedTag();

			item.Name = tagAddress;
			WatchedTags.Add(item);
			return true;
		}


		public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
		{
			base.Apply(content, largeObjects);
		}

		protected override void OnNewProjectStarted()
		{
			// An empty array clears the list through the setter before the base handling runs.
			InternalSaveList = new WatchedTag[0];
			base.OnNewProjectStarted();
		}

		protected override string GetServiceName()
		{
			return (string)RuntimeHelpers.GetObjectValue(Cognex.Designer.IDE.ResourceLocator.Get(0x4BD0));
		}

		private void OnTagRemoved(object sender, ComponentEventArgs e)
		{
			// The match is exact and case-sensitive, and only the first matching entry is removed.
			WatchedTag watchedTag = ((WatchedTags == null) ? null : WatchedTags.FirstOrDefault((WatchedTag p) => p.Name == ((Handle)RuntimeHelpers.GetObjectValue(e.Handle)).Name));
			if (watchedTag != null)
			{
				WatchedTags.Remove(watchedTag);
			}
		}
	}
}

/*
 * Supplies the tree-node data for one tag: icon, data type, read-only flag, current value, context
 * menu entries and filter matching. The value comes from one of two sources. One is a tag value
 * provider that raises change events by tag name; it is either passed in or is a shared one found
 * once per closed type, kept only if it reports that it notifies value changes. Without a
 * provider, the node listens to the tag's own high-priority value event. Setting the model
 * re-routes these subscriptions and refreshes the value, and Dispose undoes both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.IDE.Internal.Services;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Controls.ViewModel
{
	public class TagNodeInfoProvider<TTag> : ComponentNodeInfoProvider<TTag>
		where TTag : class, ITag
	{
		/// <summary>
		/// Static, so it is shared by every instance of the same closed generic type; it stays null
		/// unless the located provider notifies value changes.
		/// </summary>
		private static readonly ITagValueProvider tagValueNotifier;
		private static readonly ImageSource componentImage;
		private readonly ITagValueProvider tagValueProvider;
		private TTag tag;
		private IDevEnvViewManager viewManager;

		static TagNodeInfoProvider()
		{
			componentImage = AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.IDE;component/resources/treenodeicons/tag.png"));

			var notifier = Locator.Current.GetInstanceOrDefault<ITagValueProvider>();
			if (notifier != null && notifier.NotifiesValueChange)
			{
				tagValueNotifier = notifier;
			}
		}

		public TagNodeInfoProvider(TTag tag, ITagValueProvider tagValueProvider = null)
			: base(tag)
		{
			this.viewManager = Locator.Current.GetInstanceOrDefault<IDevEnvViewManager>();
			this.Icon = componentImage;

			// A provider passed in takes precedence over the shared notifier; when both are null,
			// OnModelChanged subscribes to the tag's own event instead.
			this.tagValueProvider = tagValueProvider ?? tagValueNotifier;
			if (this.tagValueProvider != null)
			{
				this.tagValueProvider.TagValueChanged += this.OnTagValueChanged;
			}

			// OnModelChanged picks its event source by whether tagValueProvider is null, so the
			// provider is assigned before the model is set.
			SetModel(tag);
		}

		public override ContextMenuEntry[] GetContextMenuItems()
		{
			var menuItems = new List<ContextMenuEntry>();

			// Each entry is added only when the current view supports its feature, so the returned
			// array may be empty.
			if (this.viewManager.CurrentView.IsUIFeatureSupported(UIFeatures.Results))
			{
				var editTagEntry = new ContextMenuEntry()
				{
					Header = Resources._AddToWatchList,
					Tooltip = Resources.AddTagToWatchList,
					Command = new RelayCommand(a =>
					{
						var service = Core.Internal.Host.Register.GetComponent(typeof(WatchListService)) as WatchListService;
						if (service == null) return;

						// The command parameter is the selected node array; OfType drops any
						// selected component that is not a tag.
						var results = a as RegisterTreeNodeViewModel[];
						var tagsList = results.Select(n => n.InfoProvider.Component).OfType<ITag>();
						var added = false;
						foreach (var tag in tagsList)
						{
							if (service.TryAddToWatchList(tag.Handle.Name))
							{
								added = true;
							}
						}

						// The Results window opens only if at least one tag was actually added;
						// selecting two tags already on the list opens nothing.
						if (added)
						{
							Locator.Current.GetInstance<IDocumentManager>().ShowToolWindow(@"Results");
						}
					})
				};
				menuItems.Add(editTagEntry);
			}

			if (this.viewManager.CurrentView.IsUIFeatureSupported(UIFeatures.TagDataEditing))
			{
				// The can-execute predicate enables this command only in Design mode, and only the
				// first selected node is searched.
				var findRefsEntry = new ContextMenuEntry()
				{
					Header = Resources._FindReferences,
					Tooltip = Resources.FindReferences,
					Command = new RelayCommand(a =>
					{
						var results = a as RegisterTreeNodeViewModel[];
						var tag = results.FirstOrDefault();
						if (tag == null) return;
						Searcher.OpenSearch(tag.InfoProvider.Component.Handle.Name, true);
					}, a => Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Design)

				};
				menuItems.Add(findRefsEntry);
			}

			return menuItems.ToArray();
		}


		/// <summary>
		/// Checks run in order: an obsolete tag or owner, disabled tags, or a read-only tag under a
		/// write filter reject first; then type compatibility is checked in both directions;
		/// finally the text is matched against name, displayed type, and a MemoryTag comment.
		/// </summary>
		public override bool Filter(IRegisterBrowserFilter filter)
		{
			ITag tag = this.tag;
			if (tag != null && tag.IsSelfOrOwnerObsolete())
			{
				return false;
			}

			if (!filter.EnableTags) return false;

			if (filter.FilterByWriteAccess && this.tag.IsReadOnly) return false;

			// type
			if (filter.FilterByToDataType != null)
			{
				// The tag's type must be compatible as source for the required destination type;
				// the check below reverses the roles.
				if (!TypeHelper.IsTypeCompatible(this.tag.DataType, filter.FilterByToDataType)) return false;
			}

			if (filter.FilterByFromDataType != null)
			{
				if (!TypeHelper.IsTypeCompatible(filter.FilterByFromDataType, this.tag.DataType)) return false;
			}

			// search term
			if (StringUtil.SearchTermMatches(this.tag.Handle.Name, filter.FilterText)) return true;

			if (!StringUtil.SearchTermMatches(this.DisplayedType, filter.FilterText))
			{
				// try matching the comment for MemoryTag
				var memoryTag = this.tag as MemoryTag;
				if (memoryTag == null) return false;
				return StringUtil.SearchTermMatches(memoryTag.Comment, filter.FilterText);
			}

			return true;
		}

		protected override void OnModelChanged()
		{
			var newTag = this.InternalModel as TTag;
			// Returning on the same tag avoids subscribing the handler twice.
			if (newTag == this.tag) return;

			// Unsubscribes from the tag event only when no provider is used, which mirrors where
			// it was subscribed.
			if (this.tag != null && this.tagValueProvider == null)
			{
				this.tag.HighPriorityValueChanged -= this.OnValueChanged;
			}

			this.tag = newTag;

			if (this.tag == null)
			{
				this.Type = null;
				this.ReturnType = null;
				this.IsReadOnly = false;
			}
			else
			{
				if (this.tagValueProvider == null)
				{
					this.tag.HighPriorityValueChanged += this.OnValueChanged;
				}

				this.Type = this.tag.DataType;
				this.ReturnType = this.tag.DataType;
				this.IsReadOnly = this.tag.IsReadOnly;
			}

			// Refreshes the value for the new tag before the base class handles the change.
			UpdateTagValue();

			base.OnModelChanged();
		}

		private void UpdateTagValue()
		{
			if (this.tag == null)
			{
				this.Value = null;
			}
			else
			{
				if (this.tagValueProvider != null)
				{
					var name = this.tag.Handle.Name;

					// Any read failure leaves Value null instead of propagating into the event
					// handlers that call this.
					try
					{
						this.Value = this.tagValueProvider.GetTagValue(name);
					}
					catch
					{
						this.Value = null;
					}
				}
				else
				{
					try
					{
						this.Value = this.tag.GetValue();
					}
					catch (Exception)
					{
						this.Value = null;
					}
				}
			}
		}

		private void OnValueChanged(object sender, ValueChangedEventArgs e)
		{
			this.UpdateTagValue();
		}

		private void OnTagValueChanged(object sender, IEnumerable<string> tags)
		{
			if (this.tagValueProvider == null || this.tag.Handle == null) return;
			// The provider reports a batch of changed names, matched case-insensitively, so
			// "Speed" matches "speed".
			if (!tags.Contains(this.tag.Handle.Name, StringComparer.OrdinalIgnoreCase)) return;

			this.UpdateTagValue();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.tagValueProvider != null)
				{
					this.tagValueProvider.TagValueChanged -= this.OnTagValueChanged;
				}

				// Clearing the model lets OnModelChanged drop the tag-event subscription and reset
				// the displayed state.
				this.SetModel(null);
			}

			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Cannot pass a provider, so it always uses the shared notifier or the tag's own events.
	/// </summary>
	public class TagNodeInfoProvider : TagNodeInfoProvider<ITag>
	{
		public TagNodeInfoProvider(ITag tag)
			: base(tag)
		{
		}
	}
}

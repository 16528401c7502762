/*
 * Manages memory tags as children of a project container service. A child whose name fails the
 * ObjectRegister check is rejected with an ArgumentException. Added tags get a property-change
 * subscription and this service as parent. Registering connects a tag, and only a tag without a
 * Handle is entered in the component register and the tag manager. Removal undoes the
 * subscription, disconnects, unpublishes and drops the tag from the tag manager. Start checks that
 * every tag data type resolves, stop clears the table storage, and name changes raise
 * TagsModified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.Core.ObjectModel;
using System.Composition;

namespace Cognex.Designer.Implementation.Tags
{
	[LayerAttribute(ApplicationLayer.Base, -500000)]
	[TypeName("MemoryTagService")]
	[AutoImport(ConflictResolution.Reject)]
	public partial class MemoryTagService : ProjectComponentContainerService, IMemoryTagService
	{
		public event EventHandler TagsModified;

		/// <summary>
		/// Gets the extension tags.
		/// </summary>
		/// <param name="extension">The extension.</param>
		/// <returns></returns>
		public IMemoryTag[] GetExtensionTags(TagExtension extension)
		{
			// Collects, in GetAll order, only tags the extension applies to; yields an empty array
			// when none match.
			List<IMemoryTag> result = new List<IMemoryTag>();

			MemoryTag[] tags = GetAll<MemoryTag>();

			for (int i = 0; i < tags.Length; i++)
			{
				MemoryTag tag = tags[i];

				if (extension.AppliesTo(tag))
				{
					result.Add(tag);
				}
			}

			return result.ToArray();
		}

		internal IPersistentTableStorage TagDB
		{
			get { return this.tagDB; }
		}

		protected override void OnAddingChild(IProjectComponent component)
		{
			string errorMessage = null;

			// The check reports failure only through errorMessage, so a non-empty message is what
			// rejects the name; the return value is not used.
			ObjectRegister.IsFullyQualifiedNameValid(component.Name, ref errorMessage);

			if (string.IsNullOrEmpty(errorMessage) == false)
			{
				throw new ArgumentException("The Memory Tag's name is not valid. Reason:" + errorMessage, nameof(component));
			}

			base.OnAddingChild(component);
		}

		protected override void OnAddChild(IProjectComponent component)
		{
			base.OnAddChild(component);

			MemoryTag tag = (MemoryTag)component;
			// Paired with the unsubscribe in OnRemoveChild; without it renames would not raise
			// TagsModified.
			tag.PropertyChanged += this.OnTagPropertyChanged;
			tag.SetParent(this);
		}

		protected override void OnRegisterChild(IProjectComponent component)
		{
			MemoryTag tag = (MemoryTag)component;
			tag.Connect();

			// Tags that already have a Handle skip registration, so a tag is added to the tag
			// manager only once.
			if (tag.Handle == null)
			{
				ApplicationComponentRegister.RegisterComponent(tag, component.Name);
				this.tagManager.AddTag(tag, default(TagCreationOption));
			}
		}

		protected override void OnRemoveChild(IProjectComponent component)
		{
			MemoryTag tag = (MemoryTag)component;
			tag.PropertyChanged -= OnTagPropertyChanged;
			tag.Disconnect();
			tag.UnpublishFunctions();

			// Removal still finishes without a register; the tag manager is touched only when the
			// register holds a component under the tag's name.
			if (ApplicationComponentRegister != null)
			{
				IApplicationComponent foundApplicationComponent = ApplicationComponentRegister.GetComponent(tag.Name);
				try
				{
					if (foundApplicationComponent != null)
						this.tagManager.RemoveTag(tag.Name);
				}
				catch (System.Collections.Generic.KeyNotFoundException)
				{
					// No problem if it is not there already
				}
			}

			base.OnRemoveChild(component);
		}

		protected override string GetServiceName()
		{
			return "MEMORY TAG SERVICE";
		}

		protected override void OnStart()
		{
			base.OnStart();

			foreach (var tagGroup in this.GetAll<MemoryTag>().GroupBy(tag => { return tag.DataTypeId; }))
			{
				try
				{
					// The resolved type is discarded; the call only proves each distinct
					// DataTypeId loads, logging one error listing all tags of a failing group
					// instead of aborting start.
					Type tagType = SystemTypeResolver.TypeFromName(tagGroup.Key);
				}
				catch (Exception ex)
				{
					SystemLog.LogStartupError("Failed to load memory tag type, tag names: "
						+ string.Join(", ", tagGroup.Select(tag => tag.Name))
						+ ". Error: ", ex, "ALL");
				}
			}
		}

		protected override void OnStop()
		{
			base.OnStop();

			// After stop, TagDB returns null.
			this.tagDB = null;
		}

		protected virtual void OnTagsModified(object sender, EventArgs e)
		{
			// Always raised with this service as sender and empty args, whatever sender and e were
			// passed.
			if (TagsModified != null)
			{
				TagsModified(this, EventArgs.Empty);
			}
		}

		private void OnTagPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Any other property change is ignored.
			if (e.PropertyName == "Name" || e.PropertyName == "Cognex.Designer.Implementation.Tags.MemoryTag")
			{
				this.OnTagsModified(this, e);
			}
		}
	}
}

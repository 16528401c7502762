/*
 * Manages the memory tags held as children of this service. Before a tag is added its name is
 * validated; once added, its property changes are hooked and the service becomes its parent. On
 * registration the tag is connected and, if it has no handle yet, registered by name and added to
 * the tag manager; removal reverses these steps. On start every data type id is checked for a
 * resolvable type, and changes to a tag's description or data type id are re-raised as
 * TagsModified.
 */
namespace Cognex.Designer.Implementation.Tags
{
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
	using Cognex.Diagnostics;
	using Cognex.ServiceLocator;

	[TypeName("MemoryTagService")]
	[AutoImport(ConflictResolution.Coerce)]
	[Layer(ApplicationLayer.System, -500000d)]
	public partial class MemoryTagService : ProjectComponentContainerService, IMemoryTagService
	{
		public event EventHandler TagsModified;
		
		public IMemoryTag[] GetExtensionTags(TagExtension extension)
		{
			List<IMemoryTag> tags = new List<IMemoryTag>();
			
			// Returns a new array of the tags the extension applies to, empty when none match.
			foreach (MemoryTag tag in GetAll<MemoryTag>())
			{
				if (extension.AppliesTo(tag))
				{
					tags.Add(tag);
				}
			}
			
			return tags.ToArray();
		}
		
		internal IPersistentTableStorage TagDB
		{
			get
			{
				return mPersistentStorage;
			}
		}
		
        protected override void OnAddingChild(IProjectComponent component)
        {
			string invalitNamePart = null;
			ObjectRegister.IsFullyQualifiedNameValid((string)component.Name, ref invalitNamePart);
			// The tag is rejected only when the check reports a non-empty invalid part; its
			// returned value is not used.
			if (!string.IsNullOrEmpty(invalitNamePart))
			{
				throw new ArgumentException("memory tag name contains invalid character" + invalitNamePart, "component");
			}

			base.OnAddingChild(component);
		}
		
		protected override void OnAddChild(IProjectComponent component)
		{
			base.OnAddChild(component);
			
			MemoryTag tag = (MemoryTag)component;
			tag.PropertyChanged += _HandleTagPropertyChanged;
			tag.SetParent(this);
		}
		
		protected override void OnRegisterChild(IProjectComponent component)
		{
			MemoryTag tag = (MemoryTag)component;
			
			tag.Connect();
			// Only a tag still without a handle after connecting is registered, and it enters the
			// tag manager disabled.
			if (tag.Handle == null)
			{
				mRegister.RegisterComponent(tag, (string)component.Name);
				mTagManager.AddTag(tag, TagCreationOption.Disabled);
			}
		}
		
		protected override void OnRemoveChild(IProjectComponent component)
		{
			MemoryTag tag = (MemoryTag)component;

			tag.PropertyChanged -= _HandleTagPropertyChanged;
			tag.Disconnect();
			tag.UnpublishFunctions();
			
			if (mRegister != null)
			{
				IApplicationComponent appComponent = (IApplicationComponent)mRegister.GetComponent((string)tag.Name);
				// A KeyNotFoundException from the tag manager is swallowed so the base removal
				// still runs.
				try
				{
					if (appComponent != null)
					{
						mTagManager.RemoveTag((string)tag.Name);
					}
				}
				catch (KeyNotFoundException)
				{
				}
			}
			
			base.OnRemoveChild(component);
		}
		
		protected override string GetServiceName()
		{
			return "MemoryTagService.Name";
		}

		/// <summary>
		/// This runs when the service starts
		/// </summary>
		protected override void OnStart()
		{
			base.OnStart();

			MemoryTag[] tags = GetAll<MemoryTag>();

			// Grouping by data type id logs each unresolvable type once, naming all its tags, and
			// startup continues.
			foreach (IGrouping<string, MemoryTag> group in tags.GroupBy((tag) => (string)tag.DataTypeId))
			{
				try
				{
					SystemTypeResolver.TypeFromName(group.Key);
				}
				catch (Exception e)
				{
					SystemLog.LogStartupError("DataTypeNotFound" + string.Join(", ", group.Select<MemoryTag, string>((tag) => (string)tag.Name)), e, "LogDataTypeAvalon.badTypeExceptionString");
				}
			}

			if (TelemetryService.Enabled)
			{
				TelemetryService.Track(
					this.ServiceName + ".OnStart",
					null,
					new Dictionary<string, double>
					{
						{ "TagsCount", mTagManager.Tags.Length }
					});
			}
		}
		
		protected override void OnStop()
		{
			base.OnStop();
			
			// After stopping, TagDB returns null.
			mPersistentStorage = null;
		}
		
		protected virtual void OnTagsModified(object sender, EventArgs e)
		{
			if (TagsModified != null)
			{
				TagsModified(this, EventArgs.Empty);
			}
		}
		
		private void _HandleTagPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Other property changes do not raise TagsModified, and the event's sender is always
			// this service.
			if (e.PropertyName == "Description" || e.PropertyName == "DataTypeId")
				OnTagsModified(this, e);
		}
	}
}

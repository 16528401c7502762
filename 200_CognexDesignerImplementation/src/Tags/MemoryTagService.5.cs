/*
 * Keeps memory tags as child components of a project container service, wiring each child in as it
 * is added and registered, and unwiring it as it is removed. Adding checks the name, subscribes to
 * the tag's property changes and sets this service as its parent. Registration connects the tag
 * and enrolls it with the application registry and tag manager. Usage or NameResolver changes on
 * any tag are raised as TagsModified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.Core.Tags.PropertyExtensions;
using Cognex.Designer.Implementation.Tags.Internal.PropertyExtensions.MemoryTagExtensions;

namespace Cognex.Designer.Implementation.Tags
{
	[TypeName("MemoryTagService")]
	[Layer(ApplicationLayer.Common, -500000.0)]
	[AutoImport(ConflictResolution.Replace)]
	public partial class MemoryTagService : ProjectComponentContainerService, IMemoryTagService, IApplicationComponent, IProjectComponentContainer, IProjectComponent
	{
		/// <summary>
		/// Keeps the MemoryTag children for which extension.AppliesTo is true, in their stored
		/// order; returns an empty array when none match.
		/// </summary>
		public IMemoryTag[] GetExtensionTags(TagExtension extension)
		{
			List<IMemoryTag> list = new List<IMemoryTag>();
			MemoryTag[] all = this.GetAll<MemoryTag>();
			for (int i = 0; i < all.Length; i++)
			{
				if (extension.AppliesTo(all[i]))
				{
					list.Add(all[i]);
				}
			}
			return list.ToArray();
		}

		internal IPersistentTableStorage TagDB
		{
			get
			{
				return this._tagDB;
			}
		}

		protected override void OnAddingChild(IProjectComponent component)
		{
			string text = null;
			// The validator reports a problem through the ref string, so only a non-empty message
			// blocks the add.
			ObjectRegister.IsFullyQualifiedNameValid(component.Name, ref text);
			if (!string.IsNullOrEmpty(text))
			{
				throw new ArgumentException("MemoryTagService, Child name is invalid: " + text, "component");
			}
			base.OnAddingChild(component);
		}

		protected override void OnAddChild(IProjectComponent component)
		{
			base.OnAddChild(component);
			MemoryTag tag = (MemoryTag)component;
			tag.PropertyChanged += new PropertyChangedEventHandler(this.OnTagPropertyChanged);
			tag.SetParent(this);
		}

		protected override void OnRegisterChild(IProjectComponent component)
		{
			MemoryTag memoryTag = (MemoryTag)component;
			// Connect runs before the Handle check, so a tag that has a handle after connecting is
			// not added to the registry or tag manager.
			memoryTag.Connect();
			if (memoryTag.Handle == null)
			{
				this._AppRegistry.RegisterComponent(memoryTag, component.Name);
				this._TagManager.AddTag(memoryTag, TagCreationOption.None);
			}
		}

		protected override void OnRemoveChild(IProjectComponent component)
		{
			MemoryTag memoryTag = (MemoryTag)component;
			memoryTag.PropertyChanged -= new PropertyChangedEventHandler(this.OnTagPropertyChanged);
			memoryTag.Disconnect();
			memoryTag.UnpublishFunctions();
			if (this._AppRegistry != null)
			{
				// RemoveTag is only called when the registry still knows the name, and a
				// KeyNotFoundException is ignored so removal still reaches the base call.
				IApplicationComponent component2 = this._AppRegistry.GetComponent(memoryTag.Name);
				try
				{
					if (component2 != null)
					{
						this._TagManager.RemoveTag(memoryTag.Name);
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
			return "MemoryTags";
		}

		protected override void OnStart()
		{
			base.OnStart();
			// Grouping by DataTypeId logs one resolution failure per type, naming every tag of
			// that type; failures are logged and startup continues.
			foreach (IGrouping<string, MemoryTag> group in from tag in this.GetAll<MemoryTag>()
			group tag by tag.DataTypeId)
			{
				try
				{
					SystemTypeResolver.TypeFromName(group.Key);
				}
				catch (Exception e)
				{
					SystemLog.LogStartupError(string.Concat(new object[]
					{
						"Unable to push tags ",
						string.Join(", ", from tag in @group
						select tag.Name),
						" onto the service tag manager."
					}), e, "Check your project for invalid data types.");
				}
			}
		}

		protected override void OnStop()
		{
			base.OnStop();
			this._tagDB = null;
		}

		protected virtual void OnTagsModified(object sender, EventArgs e)
		{
			if (this.TagsModified != null)
			{
				this.TagsModified(this, EventArgs.Empty);
			}
		}

		public event EventHandler TagsModified;

		/// <summary>
		/// The event carries this service as sender and empty args, not the original change args.
		/// </summary>
		private void OnTagPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Usage" || e.PropertyName == "NameResolver")
			{
				this.OnTagsModified(this, e);
			}
		}
	}
}

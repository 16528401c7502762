/*
 * Keeps the memory tags of a project as child components and ties each tag's lifecycle to the
 * service's registers. Adding a child checks its fully qualified name, subscribes to its property
 * changes and makes this service its parent. Registering connects the tag and, if it has no handle
 * yet, enters it in both registers. Removal undoes these steps before the base removal. Changes to
 * a tag's Value or PublishAsFunction raise TagsModified. On start, unresolvable tag data types are
 * logged, and on stop the table storage is released.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.Implementation.Tags
{
    /// <summary>
    /// Defines the memory tag service.
    /// </summary>
    [TypeName(nameof(MemoryTagService))]
    [AutoImport(ConflictResolution.ReplaceExistingOrIgnore)]
    [Layer(ApplicationLayer.Interface, -500000d)]
    public partial class MemoryTagService : ProjectComponentContainerService, IMemoryTagService
    {

        /// <inheritdoc />
        public event EventHandler TagsModified;


        /// <inheritdoc />
        public IMemoryTag[] GetExtensionTags(TagExtension extension)
        {
            // Filters every MemoryTag child through extension.AppliesTo, keeping the order GetAll
            // returns; an empty array comes back when none match.
            List<IMemoryTag> extensionTags = new List<IMemoryTag>();
            MemoryTag[] tags = GetAll<MemoryTag>();

            for (int i = 0; i < tags.Length; i++)
            {
                MemoryTag tag = tags[i];
                if (extension.AppliesTo(tag))
                    extensionTags.Add(tag);
            }

            return extensionTags.ToArray();
        }

        /// <summary>
        /// Returns the same field that OnStop sets to null, so it is null after the service stops.
        /// </summary>
        internal IPersistentTableStorage TagDB => _tagsDB;

        #region Overrides of ProjectComponentContainer

        /// <inheritdoc />
        protected override void OnAddingChild(IProjectComponent component)
        {
            // validate the name of the component
            string reason;
            // The return value is ignored; only a non-empty reason rejects the component, and it
            // does so before the base class adds it.
            ObjectRegister.IsFullyQualifiedNameValid(component.Name, out reason);
            if (!string.IsNullOrEmpty(reason))
                throw new ArgumentException(
                    Strings.InvalidObjectNameError + reason,
                    "component.Name");

            base.OnAddingChild(component);
        }

        /// <inheritdoc />
        protected override void OnAddChild(IProjectComponent component)
        {
            base.OnAddChild(component);

            // A child that is not a MemoryTag throws InvalidCastException here, after the base add
            // has already run.
            MemoryTag memoryTag = (MemoryTag)component;
            memoryTag.PropertyChanged += TagPropertyChanged;
            memoryTag.SetParent(this);
        }

        /// <inheritdoc />
        protected override void OnRegisterChild(IProjectComponent component)
        {
            MemoryTag tag = (MemoryTag)component;

            // Connect runs for every registered tag, including ones that already have a handle and
            // skip the registration below.
            tag.Connect();

            // child maybe have parent if loading from xml from described tag
            if (tag.Handle == null)
            {
                Register.RegisterComponent(tag, component.Name);

                ManagedObjectRegistry.AddTag(tag, TagCreationOption.SkipExistingTags);
            }
        }

        /// <inheritdoc />
        protected override void OnRemoveChild(IProjectComponent component)
        {
            MemoryTag tag = (MemoryTag)component;

            // Unsubscribing first keeps the removed tag from raising TagsModified through this
            // service during teardown.
            tag.PropertyChanged -= TagPropertyChanged;
            tag.Disconnect();

            tag.UnpublishFunctions();

            if (Register != null)
            {
                // The managed registry entry is removed only if the register still holds a
                // component under this name; a missing key there is swallowed.
                IApplicationComponent existingTag = Register.GetComponent(tag.Name);

                try
                {
                    if (existingTag != null)
                        ManagedObjectRegistry.RemoveTag(tag.Name);
                }
                catch (KeyNotFoundException)
                {
                    // we don't care if the tag we are attempting to remove is not in the service
                    // this happens when a tag is deleted in the studio
                }
            }

            base.OnRemoveChild(component);
        }

        #endregion //Overrides of ProjectComponentContainer

        #region Overrides of ProjectComponentContainerService

        /// <inheritdoc />
        protected override string GetServiceName()
        {
            return "MemoryTagService";
        }

        /// <inheritdoc />
        protected override void OnStart()
        {
            base.OnStart();

            // warn about tags with missing types
            // creating/loading tags with missing types is handled by the tag service itself
            foreach (IGrouping<string, MemoryTag> tagsByType in GetAll<MemoryTag>().GroupBy(tag => tag.DataTypeId))
            {
                try
                {
                    // Each distinct DataTypeId is resolved once. On failure, one startup error
                    // lists every tag of that type, e.g. tags A and B sharing an unknown type give
                    // "A, B". The loop then continues.
                    SystemTypeResolver.TypeFromName(tagsByType.Key);
                }
                catch (Exception ex)
                {
                    SystemLog.LogStartupError(
                        Strings.CannotFindTypeError + string.Join(", ", tagsByType.Select(t => t.Name)),
                        ex,
                        Resources.ErrorAppendix
                    );
                }
            }
        }

        /// <inheritdoc />
        protected override void OnStop()
        {
            base.OnStop();

            // release the DB
            _tagsDB = null;
        }

        #endregion //Overrides of ProjectComponentContainerService

        /// <summary>
        /// Raises the <see cref="TagsModified"/> event.
        /// </summary>
        protected virtual void OnTagsModified(object sender, EventArgs e)
        {
            // The event always carries this service as sender and EventArgs.Empty, not the
            // property arguments passed in.
            if (TagsModified != null)
                TagsModified(this, EventArgs.Empty);
        }

        #region Event Handlers

        private void TagPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Any other property change is ignored and raises no event.
            if (args.PropertyName == "Value" ||  // can't reference Cognex.Designer.Core.Tags.Tag.ValueMember, it's internal
                args.PropertyName == nameof(MemoryTag.PublishAsFunction))
            {
                OnTagsModified(this, args);
            }
        }

        #endregion //Event Handlers
    }
}

namespace Cognex.Designer.Implementation.Tags
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.Core.Tags.Internal;
    using Cognex.Designer.Core.Tags.Internal.Extensions;
    using Cognex.Designer.Implementation.Integration.Haystack;
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// The Memory Tag Service is responsible for managing memory tags.
    /// </summary>
    [Layer(ApplicationLayer.Plugins, -500000)]
    [AutoImport(ConflictResolution.ThisOverridesOthers)]
    [TypeName(Name = "MemoryTagService")]
    public partial class MemoryTagService : ProjectComponentContainerService, IMemoryTagService
    {
        #region Protected members

        /// <summary>
        /// Gets the name of this service.
        /// </summary>
        /// <returns>>The service name.</returns>
        protected override string GetServiceName() => "Memory Tags";

        /// <summary>
        /// Called before the system is integrated, gives services an opportunity
        /// to connect to other services.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
        }

        /// <summary>
        /// Called before the system is disintegrated, gives services an opportunity
        /// to disconnect from other services.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();
            this.tagDBInstance = null;
        }

        /// <summary>
        /// Called before a component is added to the collection of child components.
        /// </summary>
        /// <param name="component">Item being added.</param>
        protected override void OnAddingChild(IProjectComponent component)
        {
            var name = string.Empty;

            // A non-empty name after this call means component.Name is not valid as a fully
            // qualified name, so the tag is rejected before the base class adds it.
            ObjectRegister.IsFullyQualifiedNameValid(component.Name, ref name);

            if (!string.IsNullOrEmpty(name))
            {
                // Throwing here keeps an invalid tag out of the collection, since the base add
                // only runs once this check passes.
                throw new ArgumentException("memory tag not allowed - " + name, nameof(component));
            }

            base.OnAddingChild(component);
        }

        /// <summary>
        /// Called when a tag is added to this service.
        /// </summary>
        /// <param name="component">Tag object.</param>
        protected override void OnAddChild(IProjectComponent component)
        {
            base.OnAddChild(component);
            MemoryTag tag = (MemoryTag)component;

            // The handler is attached per tag and detached in OnRemoveChild; without the matching
            // removal the service would keep raising TagsModified for tags it no longer holds.
            tag.PropertyChanged += this.OnChildPropertyChanged;

            // The parent is set only after the base add has finished.
            tag.SetParent(this);
        }

        /// <summary>
        /// Called after a tag is removed from the service.
        /// </summary>
        /// <param name="component">Component to remove.</param>
        protected override void OnRemoveChild(IProjectComponent component)
        {
            MemoryTag tag = (MemoryTag)component;

            tag.PropertyChanged -= this.OnChildPropertyChanged;

            // The tag is disconnected before its name is looked up in the register and the tag
            // manager.
            tag.Disconnect();

            // The tag manager is asked to remove the tag only when the project register still
            // knows the name; if the register is null, this step is skipped.
            var c = this.projectRegister?.GetComponent(tag.Name);

            if (c != null)
            {
                try
                {
                    // A missing key in the tag manager is ignored so that removal from this
                    // service still reaches the base call.
                    this.tagManager.RemoveTag(tag.Name);
                }
                catch (KeyNotFoundException)
                {
                }
            }

            base.OnRemoveChild(component);
        }

        /// <summary>
        /// Called before a child object is added to the collection of child components.
        /// </summary>
        /// <param name="component">Object to register.</param>
        protected override void OnRegisterChild(IProjectComponent component)
        {
            MemoryTag tag = (MemoryTag)component;

            // Connect runs before the handle check, so it is called even for tags that are already
            // registered.
            tag.Connect();

            // A tag with a handle is taken as already registered, so the register and the tag
            // manager are not asked to add it twice.
            if (tag == null || tag.Handle != null)
            {
                return;
            }

            this.projectRegister.RegisterComponent(tag, component.Name);

            // The register call comes first, and the tag manager always receives the tag as a new
            // tag.
            this.tagManager.AddTag(tag, TagCreationOption.AlwaysAddAsNewTag);
        }

        /// <summary>
        /// Called when a new project is started.
        /// </summary>
        protected override void OnNewProjectStarted()
        {
            base.OnNewProjectStarted();

            // The path is null when there is no project storage, and the directory step below is
            // skipped in that case.
            string directory = this.projectLocalStorage?.GetAbsoluteProjectPath(@"Memory Tags");

            if (this.projectLocalStorage != null)
            {
                var directoryInfo = Directory.Exists(directory); // Create if it doesn't exist

                if (!directoryInfo)
                {
                    // CreateDirectory also creates any missing parent folders.
                    var directoryInfo2 = Directory.CreateDirectory(directory);
                }
            }
        }

        #endregion Protected Members

        #region Internal Members

        /// <summary>
        /// Gets a list of memory tags based on the supplied extension.
        /// </summary>
        /// <param name="extension">>The extension.</param>
        /// <returns>>The list of tags.</returns>
        public IMemoryTag[] GetExtensionTags(TagExtension extension)
        {
            List<IMemoryTag> tags = new List<IMemoryTag>();

            MemoryTag[] serviceTags = this.GetAll<MemoryTag>();

            // For each tag call the callback and if it returns true, add the tag to our list, and then convert the
            // entire thing into an array of tags at the end.
            for (int i = 0; i < serviceTags.Length; ++i)
            {
                var tag = serviceTags[i];

                // Tags keep the order GetAll returns them in; when no tag matches, the result is
                // an empty array, not null.
                if (extension.AppliesTo(tag))
                {
                    tags.Add(tag);
                }
            }

            return tags.ToArray();
        }

        /// <summary>
        /// Gets the tag database.
        /// </summary>
        internal IPersistentTableStorage TagDB => this.tagDBInstance;

        #endregion

        /// <summary>
        /// Occurs when a tag member of this service has been changed.
        /// </summary>
        public event EventHandler TagsModified;

        /// <summary>
        /// Notifies that the tags have been modified.
        /// </summary>
        /// <param name="sender">Who is sending this notification.</param>
        /// <param name="e">Event arguments.</param>
        protected virtual void OnTagsModified(object sender, EventArgs e)
        {
            // The sender is always this service and the arguments are always empty, whatever
            // values were passed in.
            this.TagsModified?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Handles events from the tags in this service to know when they are modified and raises
        /// a tags modified event on this service.
        /// </summary>
        /// <param name="c">Tag that has changed.</param>
        /// <param name="e">Event arguments including the name of the property that changed.</param>
        private void OnChildPropertyChanged(object c, PropertyChangedEventArgs e)
        {
            // Only these two property names raise TagsModified; changes to any other property of a
            // tag are not reported.
            if (e.PropertyName == "IsUsingIODevice" || e.PropertyName == "IODeviceName")
            {
                this.OnTagsModified(this, e);
            }
        }
    }
}

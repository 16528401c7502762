using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.Core.Internal;
using Cognex.Diagnostics;

namespace Cognex.Designer.Implementation.Tags
{
    /// <summary>
    /// Service for managing tags that are stored in memory.  Includes code to manage tag persistence.
    /// </summary>
    [Cognex.Designer.Core.TypeName("MemoryTagService")]
    [Cognex.Designer.Core.ObjectModel.Internal.Layer(Cognex.Designer.Core.ObjectModel.Internal.ApplicationLayer.Core, -500000)]
    [Cognex.Designer.Core.ObjectModel.Internal.AutoImport(ConflictResolution.ReplaceExisting)]
    public partial class MemoryTagService : ProjectComponentContainerService, IMemoryTagService
    {
        /// <summary>
        /// Definition of a strongly typed event based on System.EventHandler.
        /// This is triggered when any tag in the service is modified.
        /// </summary>
        public event EventHandler TagsModified;

        /// <summary>
        /// Get all in-memory tags that are linked to a specific extension.
        /// </summary>
        /// <param name="extension">The extension currently inserted.</param>
        /// <returns>A collection of links that also provides lookup functionality.</returns>
        public IMemoryTag[] GetExtensionTags(TagExtension extension)
        {
            // Returns an empty array, never null, when no tag matches the extension.
            var result = new List<IMemoryTag>();
            var tags = GetAll<MemoryTag>();
            foreach (var tag in tags)
            {
                if (extension.AppliesTo(tag))
                {
                    result.Add(tag);
                }                
            }

            return result.ToArray();
        }

        internal IPersistentTableStorage TagDB
        {
            get
            {
                return m_TagDB;
            }
        }

        /// <summary>
        /// Check to ensure that child components being added are named and names are well-formed.
        /// </summary>
        /// <param name="component">The component being added.</param>
        protected override void OnAddingChild(IProjectComponent component)
        {
            // Tags require well-formed names.
            string failureReason = null;
            // The validity result is ignored; only a non-empty failure reason rejects the name, so
            // a null or empty reason lets the tag through.
            ObjectRegister.IsFullyQualifiedNameValid(component.Name, ref failureReason);

            if (String.IsNullOrEmpty(failureReason))
            {
                base.OnAddingChild(component);
            }
            else
            {
                // Throwing here stops the base class from adding the child, so a badly named tag
                // never reaches OnAddChild or registration.
                throw new ArgumentException("Tag name is not well-formed: " + failureReason, "component");
            }
        }

        /// <summary>
        /// Attach listeners to tag change events and add tags to the parent.
        /// </summary>
        /// <param name="component">The component being added.</param>
        protected override void OnAddChild(IProjectComponent component)
        {
            base.OnAddChild(component);

            var tag = (MemoryTag)component;
            // Subscribing here lets changes on each added tag be relayed as TagsModified;
            // OnRemoveChild removes the same handler.
            tag.PropertyChanged += ChildTagChanged;
            tag.SetParent(this);
        }

        /// <summary>
        /// Register tags so that the names are registered.
        /// </summary>
        /// <param name="component">The component being registered.</param>
        protected override void OnRegisterChild(IProjectComponent component)
        {
            // override this to make sure the tag name is registered
            MemoryTag tag = (MemoryTag)component;            
            // Connect runs on every registration, but name registration and linking below happen
            // only for tags that have no handle yet.
            tag.Connect();

            // A tag that already has a handle is treated as registered, so registering it again
            // neither registers its name twice nor links it twice.
            if (tag.Handle == null)
            {
                m_applicationContext.RegisterComponent(tag, component.Name);
                TagLinker.AddTag(tag, TagCreationOption.Default);
            }
        }

        /// <summary>
        /// Cleanup tags and their names when removed.
        /// </summary>
        /// <param name="component">The component being removed.</param>
        protected override void OnRemoveChild(IProjectComponent component)
        {
            MemoryTag tag = (MemoryTag)component;

            // Detach first so that disconnecting the tag below does not raise TagsModified for a
            // tag that is being removed.
            tag.PropertyChanged -= ChildTagChanged;

            tag.Disconnect();
            tag.UnpublishFunctions();

            // With no application context there is no name registry to consult, so only the tag's
            // own cleanup runs.
            if (m_applicationContext != null)
            {
                IApplicationComponent registered = m_applicationContext.GetComponent(tag.Name);
                try
                {
                    if (registered != null)
                    {
                        // RemoveTag can throw KeyNotFoundException even when the name is
                        // registered, and the catch below treats that as already removed.
                        TagLinker.RemoveTag(tag.Name);
                    }
                }
                catch (KeyNotFoundException)
                {
                    // It's ok if the name is not registered.
                }
            }

            // The base removal runs last, after the tag has been disconnected and unlinked while
            // it still belongs to this service.
            base.OnRemoveChild(component);
        }

        /// <summary>
        /// Get the service name for the service.
        /// </summary>
        /// <returns>Return the static service name for the service.</returns>
        protected override string GetServiceName()
        {
            return "MemoryTagService";
        }

        /// <summary>
        /// Stop the service.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();
            // Dropping the storage reference means TagDB returns null after the service stops.
            m_TagDB = null;
        }

        /// <summary>
        /// Trigger the TagsModified event.
        /// </summary>
        /// <param name="sender">Component that triggered the event.</param>
        /// <param name="e">Event payload.</param>
        protected virtual void OnTagsModified(object sender, EventArgs e)
        {
            var handler = TagsModified;
            if (handler != null)
            {
                // Handlers always receive this service and empty arguments, never the tag or the
                // property change that caused the event.
                handler(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Make sure the tag data directory exists when a new project is started.
        /// </summary>
        protected override void OnNewProjectStarted()
        {
            base.OnNewProjectStarted();
            EnsureDataDirectoryExists();
        }

        /// <summary>
        /// Make sure the tag data directory exists when a project is loaded.
        /// </summary>
        protected override void OnLoaded()
        {
            base.OnLoaded();
            EnsureDataDirectoryExists();
        }

        /// <summary>
        /// Handle property changed events of tags and just relay to a new event.
        /// </summary>
        /// <param name="o">Source of the changed event.</param>
        /// <param name="e">Event arguments.</param>
        private void ChildTagChanged(object o, PropertyChangedEventArgs e)
        {
            // Every tag property change, including a change of IsConnected, is relayed as
            // TagsModified.
            if (e != null)
            {
                OnTagsModified(this, e);
            }
        }

        /// <summary>
        /// Make sure that we have a data directory where we can store tag information.
        /// </summary>
        private void EnsureDataDirectoryExists()
        {
            // With no project storage there is no project path, so no directory is created and
            // this returns without an error.
            if (m_projectLocalStorage != null)
            {
                // The path is relative to the project, so each project gets its own tag data
                // folder.
                string path = m_projectLocalStorage.GetAbsoluteProjectPath(@"LocalUserData\Designer_Data\Tags");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
        }
    }
}

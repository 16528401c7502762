/*
 * Keeps a container of memory tags in step with an object register, a tag manager and a persistent
 * tag table. A child is name-checked before it is added, then subscribed for property changes and
 * given this service as parent. On registration it is connected and, if it has no handle yet,
 * registered by name and added to the tag manager; removal undoes these steps before the base
 * removal runs. Name or policy changes on any child surface as the TagsModified event, and a new
 * project gets its directory created on disk.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

using Cognex.Designer.Core;
using Cognex.Designer.Core.AllowedExpressions;
using Cognex.Designer.Core.Context;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Persistence;
using Cognex.Designer.Core.Security.AccountManagement.Permissions;
using Cognex.Designer.Core.Serialization;
using Cognex.Designer.Core.State;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Attributes;
using Cognex.Designer.Core.Tags.Descriptions;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.Core.Tags.Internal.Extensions.Users;
using Cognex.Designer.Core.Tags.Intl;
using Cognex.Designer.Core.Tags.Policies;
using Cognex.Designer.Core.Tags.TagsWithEvents;
using Cognex.Designer.Implementation.AgentFramework.Primitives;
using Cognex.Designer.Implementation.AgentFramework.Security;
using Cognex.Designer.Implementation.AgentFramework.Security.Permissions;
using Cognex.Designer.Implementation.ApplicationService;
using Cognex.Designer.Implementation.Recipes;
using Cognex.Designer.Implementation.SolutionDesignerCore;
using Cognex.Designer.Implementation.Tags.Valves;
using Cognex.Designer.Services;
using Cognex.Designer.Services.Tags;
using Cognex.Designer.Services.Tags.Extensions;
using Cognex.Designer.Services.XmlConfigurationCache;
using Cognex.Diagnostics;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Implementation.Tags
{
    /// <summary>
    /// In-process implementation of the <see cref="IMemoryTagService"/> interface.
    /// </summary>
	[TypeName("MemoryTagService")]
	[AutoImport(ConflictResolution.Replace)]
	[Layer(ApplicationLayer.Services, -500000.0)]
	public partial class MemoryTagService : ProjectComponentContainerService, IMemoryTagService, IApplicationComponent, IProjectComponentContainer, Cognex.Designer.Core.IProjectComponent
    {
        #region Overrides

        /// <summary>
        /// Gets the tags of specified extension type that this service holds. 
        /// </summary>
        /// <param name="extension">The extension to get the tags for.</param>
        /// <returns>All of the tags that extend the specified extension type.</returns>
        public IMemoryTag[] GetExtensionTags(TagExtension extension)
		{
            // Created lazily, so no list is built when no tag matches.
            List<IMemoryTag> retval = null;

            // Each MemoryTag child is tested with the extension's AppliesTo, keeping the
            // children's order.
            foreach (MemoryTag tag in this.GetAll<MemoryTag>())
            {
                if (extension.AppliesTo(tag))
                {
                    if (retval == null)
                        retval = new List<IMemoryTag>();

                    retval.Add(tag);
                }
            }

            // Callers never get null: with no match, or no tags at all, an empty array is
            // returned.
            return (retval != null) ? retval.ToArray() : new IMemoryTag[0];
        }

        /// <summary>
        /// Gets reference to TagDB.
        /// </summary>
        internal IPersistentTableStorage TagDB
        {
            // Null once OnStop has run, so callers must check it after the service stops.
            get { return tagDB; }
        }

		protected override void OnAddingChild(IProjectComponent component)
		{
			string message;
			// The boolean result is ignored; only the message decides, so any non-empty message
			// rejects the component.
			ObjectRegister.IsFullyQualifiedNameValid(component.Name, out message);
			if (string.IsNullOrEmpty(message))
			{
				base.OnAddingChild(component);
				return;
			}
			// The exception text is the resource text followed by the validation message, and
			// nothing is added to the container.
			throw new ArgumentException(Res.TagNameInvalid + message, "component");
		}

        /// <summary>
        /// Called when [add child].
        /// </summary>
        /// <param name="component">The component.</param>
        protected override void OnAddChild(IProjectComponent component)
        {
			base.OnAddChild(component);
            // A direct cast, so a child that is not a MemoryTag throws InvalidCastException after
            // the base add has already run.
            MemoryTag memTag = (MemoryTag)component;
            // Subscribing here is what lets renames and policy changes reach TagsModified;
            // OnRemoveChild must unsubscribe the same handler.
            memTag.PropertyChanged += memTag_PropertyChanged;
            memTag.SetParent((IProjectComponent)this);
        }

        /// <summary>Called when [register child].</summary>
        /// <param name="component">The component.</param>
        protected override void OnRegisterChild(Cognex.Designer.Core.IProjectComponent component)
        {
            MemoryTag memTag = (MemoryTag)component;
            // The tag is connected on every registration, even when it already holds a handle.
            memTag.Connect();

            // Tags that already hold a handle are left out, so a tag is not registered twice with
            // the register or the tag manager.
            if (memTag != null && memTag.Handle == null)
            {
                register.RegisterComponent(memTag, component.Name);
                tagManager.AddTag(memTag, TagCreationOption.None);
            }
        }

        /// <summary>
        /// Called when [remove child].
        /// </summary>
        /// <param name="component">The component.</param>
        protected override void OnRemoveChild(IProjectComponent component)
        {
            MemoryTag memTag = (MemoryTag)component;
            // Unsubscribing first stops a removed tag from still raising TagsModified.
            memTag.PropertyChanged -= memTag_PropertyChanged;
            memTag.Disconnect();

            if (register != null)
            {
                // The tag manager entry is removed only when the register still knows the name;
                // with no register, no removal is tried.
                IApplicationComponent registered = register.GetComponent(memTag.Name);

                try
                {
                    // A tag missing from the tag manager throws KeyNotFoundException, which is
                    // caught so removal still completes.
                    if (registered != null)
                        tagManager.RemoveTag(memTag.Name);
                }
                catch (KeyNotFoundException)
                {
                    // The tag was not present in database. Simply ignore this.
                }
            }
            // The base removal runs last, after the tag is disconnected and its manager entry is
            // gone.
            base.OnRemoveChild(component);
        }

        /// <summary>
        /// Returns the service name.
        /// </summary>
        protected override string GetServiceName()
        {
            return "MemoryTagService";
        }

        /// <summary>
        /// Called when [start].
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
        }

        /// <summary>
        /// Called when [stop].
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();
            // Cleared after the base stop, so TagDB returns null from then on.
            tagDB = null;
        }
        #region Private Variables and Methods

        protected virtual void OnTagsModified(object sender, EventArgs e)
        {
            // The incoming sender and arguments are dropped; subscribers always see this service
            // and EventArgs.Empty.
            if (TagsModified != null)
                TagsModified(this, EventArgs.Empty);
        }

        #endregion Private Variables and Methods

        #endregion Overrides

        #region Database management

        /// <summary>Creates the database directory.
        /// Creating the directory here, so if there is a custom error message show.</summary>
        protected override void OnNewProjectStarted()
        {
            string dir;
            base.OnNewProjectStarted();
            // With no component, the project directory is not created.
            if (component != null)
            {
                dir = component.GetAbsoluteProjectPath(string.Empty);
                // CreateDirectory runs only when the directory is missing, so existing project
                // folders are left untouched.
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
            }
        }
        #endregion Database management

        #region PropertyChanged notifications

        /// <summary>
        /// Occurs when the name or the policy of a tag changes.
        /// </summary>
        public event EventHandler TagsModified;

        private void memTag_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these two properties count; a change to a tag's value or any other property
            // does not raise TagsModified.
            if (e.PropertyName == Tag.PolicyProperty ||
                e.PropertyName == Tag.NameProperty)
            {
                OnTagsModified(this, e);
            }
        }

        #endregion PropertyChanged notifications
    }
}

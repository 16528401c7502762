namespace Cognex.Designer.Implementation.Tags
{
   using System;
   using System.ComponentModel;
   using System.IO;

   using System.Collections.Generic;
   using Cognex.Designer.Core;
   using Cognex.Designer.Core.Internal;
   using Cognex.Designer.Core.ObjectModel.Internal;
   using Cognex.Designer.Core.Project;
   using Cognex.Designer.Core.Tags;
   using Cognex.Designer.Core.Tags.Internal;
   using Cognex.Designer.Core.Tags.Internal.Extensions;

   /// <summary>
   /// Core- and project-level service that maintains a collection of memory tags.
   /// </summary>
   [TypeName("MemoryTagService")]
   [Layer(ApplicationLayer.Core, -500000d)]
   [AutoImport(ConflictResolution.OverwriteNewOnly)]
   public partial class MemoryTagService : ProjectComponentContainerService, IMemoryTagService
   {
      #region Events
      /// <inheritdoc/>
      public event EventHandler TagsModified;
      #endregion Events

      #region Public methods

      /// <inheritdoc/>
      public IMemoryTag[] GetExtensionTags(TagExtension extension)
      {
         List<IMemoryTag> extensionTags = new List<IMemoryTag>();
         // Only tags the extension applies to are returned. If none match, the result is an empty
         // array, not null.
         MemoryTag[] tags = base.GetAll<MemoryTag>();
         for (int i = 0; i < tags.Length; i++)
         {
            MemoryTag tag = tags[i];
            if (extension.AppliesTo(tag))
            {
               extensionTags.Add(tag);
            }
         }

         return extensionTags.ToArray();
      }
      #endregion Public methods

      #region Internal properties
      internal IPersistentTableStorage TagDB
      {
         get { return m_TagDB; }
      }
      #endregion Internal properties

      #region Protected members
      /// <inheritdoc/>
      protected override void OnAddingChild(IProjectComponent component)
      {
         string qualifiedName = null;
         // The invalid qualifier found in the name is written into qualifiedName. A null or empty
         // result means the name is acceptable. Otherwise the add is rejected with
         // ArgumentException before the base add runs.
         ObjectRegister.IsFullyQualifiedNameValid(component.Name, ref qualifiedName);
         if (string.IsNullOrEmpty(qualifiedName))
         {
            base.OnAddingChild(component);
         }
         else
         {
            throw new ArgumentException("Tag name contains an invalid qualifier " + qualifiedName, "component");
         }
      }

      /// <inheritdoc/>
      protected override void OnAddChild(IProjectComponent component)
      {
         base.OnAddChild(component);
         MemoryTag tag = (MemoryTag)component;
         // The handler is attached only after the base add has succeeded.
         tag.PropertyChanged += new PropertyChangedEventHandler(OnTagPropertyChanged);

         tag.SetParent(this);
      }

      /// <summary>
      /// Handles adding the internal contained references when the childs are added to the container programatically.
      /// </summary>
      /// <param name="component">The child component to add.</param>
      protected override void OnRegisterChild(IProjectComponent component)
      {
         MemoryTag tag = (MemoryTag)component;
         tag.Connect();

         if (tag != null)
         {
            // A null Handle marks a tag not yet registered. Registration and the project cache
            // entry happen only then, so a tag that already has a handle is not added twice.
            if (tag.Handle == null)
            {
               // Register it
               m_Register.RegisterComponent(tag, component.Name);

               // Keep in project cache
               TagManager.AddTag(tag, default(TagCreationOption));
            }
         }
      }

      /// <summary>
      /// Handles removing the internal contained references when the childs are removed from the container programatically.
      /// </summary>
      /// <param name="component">The child component to remove.</param>
      protected override void OnRemoveChild(IProjectComponent component)
      {
         MemoryTag tag = (MemoryTag)component;
         // This is unsubscribed before the base removal, so a removed tag no longer raises
         // TagsModified. A new delegate still removes the handler, because delegates compare by
         // target and method.
         tag.PropertyChanged -= new PropertyChangedEventHandler(OnTagPropertyChanged);
         tag.Disconnect();

         // Unregister the tag
         if (m_Register != null)
         {
            // The tag manager entry is removed only when the register knows this name. A
            // KeyNotFoundException from the manager is swallowed so that base removal below still
            // runs.
            IApplicationComponent registered = m_Register.GetComponent(tag.Name);
            try
            {
               // Remove it from the known tags collection
               if (registered != null)
               {
                  TagManager.RemoveTag(tag.Name);
               }
            }
            catch (KeyNotFoundException)
            {
               // We may not find the tag; just ignore.
            }
         }

         base.OnRemoveChild(component);
      }

      // Returns the UI name of this service.
      /// <inheritdoc/>
      protected override string GetServiceName()
      {
         return "Tag Service";
      }

      /// <inheritdoc/>
      protected override void OnStart()
      {
         base.OnStart();
      }

      // Stops the service.
      /// <summary>
      /// Kills the service.
      /// </summary>
      protected override void OnStop()
      {
         // After stopping, TagDB returns null until the field is set again.
         base.OnStop();

         // Let go of our database
         m_TagDB = null;
      }

      /// <summary>
      /// Raises the <see cref="TagsModified"/> event.
      /// </summary>
      /// <param name="sender">The event sender.</param>
      /// <param name="e">event arguments.</param>
      protected virtual void OnTagsModified(object sender, EventArgs e)
      {
         if (TagsModified != null)
         {
            // Listeners always receive this service and EventArgs.Empty, not the sender or
            // arguments passed in.
            TagsModified(this, EventArgs.Empty);
         }
      }

      /// <inheritdoc/>
      protected override void OnNewProjectStarted()
      {
         base.OnNewProjectStarted();

         // create associated tags directory
         if (m_ProjectLocalStorage != null)
         {
            string path = m_ProjectLocalStorage.GetAbsoluteProjectPath("MemoryTags");
            // Directory.CreateDirectory does nothing for an existing folder, so this check only
            // skips the call.
            if (!Directory.Exists(path))
            {
               Directory.CreateDirectory(path);
            }
         }
      }
      #endregion

      #region Private methods
      // Event handler for project tags.
      private void OnTagPropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         // Only Direction and Value changes raise TagsModified. Changes to any other property are
         // ignored.
         if (e.PropertyName == "Direction" ||
             e.PropertyName == "Value")
         {
            // Throw events so that folks know what changed.
            OnTagsModified(this, e);
         }
      }
      #endregion Private methods

   }
}

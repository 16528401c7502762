/*
 * Holds the project's memory tags as child components. A tag's name is checked before it is added;
 * once added, the tag is wired to this service's change handler and parented here, and registering
 * it connects it and enters it in the register and tag manager. Removal undoes this wiring.
 * Invalidation or DataTypeId changes on any tag raise TagsModified. Start checks each distinct
 * data type and only logs failures, and stop drops the tag database reference.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.Core.Internal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Implementation.Tags
{

   /// <summary>
   /// Represents the memory tag service.
   /// </summary>
   [AutoImport(ConflictResolution.Replace)]
   [TypeName("MemoryTagService")]
   [Layer(ApplicationLayer.ApplicationBase, -500000d)]
   public partial class MemoryTagService : ProjectComponentContainerService, IMemoryTagService
   {
      public event EventHandler TagsModified;
      /// <summary>
      /// Filters every MemoryTag child through extension.AppliesTo in child order; with no match
      /// the result is an empty array, not null.
      /// </summary>
      public IMemoryTag[] GetExtensionTags(TagExtension extension)
      {
         List<IMemoryTag> tags = new List<IMemoryTag>();

         var childs = GetAll<MemoryTag>();

         for (var j = 0; j < childs.Length; j++)
         {
            var tag = childs[j];
            if (extension.AppliesTo(tag))
               tags.Add(tag);
         }

         return tags.ToArray();
      }
      internal IPersistentTableStorage TagDB
      {
         get { return mTagDB; }
      }
      protected override void OnAddingChild(IProjectComponent component)
      {
         string error = null;
         // The validator reports through the error string, so a non-empty error rejects the name
         // before the base class sees the child.
         ObjectRegister.IsFullyQualifiedNameValid(component.Name, ref error);
         if (!String.IsNullOrEmpty(error))
         {
            throw new System.ArgumentException("MemoryTag name is invalid: " + error, "name");
         }

         base.OnAddingChild(component);
      }

      protected override void OnAddChild(IProjectComponent component)
      {
         base.OnAddChild(component);

         MemoryTag toAdd = (MemoryTag)component;
         // This subscription turns tag edits into TagsModified; OnRemoveChild unsubscribes, so a
         // removed tag stops raising it.
         toAdd.PropertyChanged += OnPropertyChanged;
         toAdd.SetParent(this);
      }
      protected override void OnRegisterChild(IProjectComponent component)
      {
         MemoryTag toAdd = (MemoryTag)component;
         toAdd.Connect();

         // Only a tag without a Handle is registered and added to the tag manager; a tag that has
         // one is just connected.
         if (toAdd.Handle == null)
         {
            this.Register.RegisterComponent(toAdd, component.Name);
            m_TagManager.AddTag(toAdd);
         }
      }
      protected override void OnRemoveChild(IProjectComponent component)
      {
         MemoryTag toRemove = (MemoryTag)component;
         toRemove.PropertyChanged -= OnPropertyChanged;
         toRemove.Disconnect();
         toRemove.UnpublishFunctions();
         if (this.Register != null)
         {
            IApplicationComponent element = (IApplicationComponent)this.Register.GetComponent(toRemove.Name);
            if (element != null)
            {
               // Removal from the tag manager is tried only while the register still knows the
               // name; a missing key is ignored, so removal carries on to the base class.
               try
               {
                  m_TagManager.RemoveTag(toRemove.Name);
               }
               catch (System.Collections.Generic.KeyNotFoundException)
               {
                  // its ok, the tag may not have been added to the TM before.
               }
            }
         }

         base.OnRemoveChild(component);
      }
      protected override string GetServiceName()
      {
         return "Memory Tag Service";
      }

      protected override void OnStart()
      {
         base.OnStart();

         // Grouping by DataTypeId resolves each type name once, so three tags sharing an
         // unresolvable id give one log entry naming all three.
         foreach (var grp in this.GetAll<MemoryTag>().GroupBy(tag=>tag.DataTypeId))
         {
            try
            {
               Cognex.Designer.Core.ObjectModel.Internal.SystemTypeResolver.TypeFromName(grp.Key);
            }
            catch (Exception ex)
            {

               SystemLog.LogStartupError(String.Format("Application startup detected some Memory tags, {0}, referencing {1}.  Startup will continue but it is recommended that you delete the affected tags.", String.Join(",", grp.Select(tag=>tag.Name)), grp.Key), ex, "Cognex.Designer.Application");
            }
         }
      }

      protected override void OnStop()
      {
         base.OnStop();

         mTagDB = null;
      }

      /// <summary>
      /// Raises the event TagsModified.
      /// </summary>
      protected virtual void OnTagsModified(object sender, EventArgs e)
      {
         if (TagsModified != null)
         {
            // The tag's sender and arguments are dropped: listeners get this service and
            // EventArgs.Empty.
            TagsModified(this, EventArgs.Empty);
         }
      }
      void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
      {
         if (e.PropertyName == Cognex.Designer.Core.ObjectModel.NotifyObject.InvalidationProperty ||
             e.PropertyName == "DataTypeId")
         {
            OnTagsModified(this, (EventArgs)e);
         }
      }
   }
}

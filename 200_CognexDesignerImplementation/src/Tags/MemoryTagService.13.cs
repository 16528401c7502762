using System;
using System.Composition;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.Core.Source.Internal;
using System.ComponentModel;

namespace Cognex.Designer.Implementation.Tags
{
  [Layer(ApplicationLayer.Runtime, -500000)]
  [AutoImport(ConflictResolution.Skip)]
  [TypeName("MemoryTagService")]
  public partial class MemoryTagService : ProjectComponentContainerService, IMemoryTagService 
  {
    #region IMemoryTagService Members

    /// <inheritdoc /> 
    public event EventHandler TagsModified;

    /// <inheritdoc /> 
    public IMemoryTag[] GetExtensionTags(TagExtension extension) 
    {
      List<IMemoryTag> result = new List<IMemoryTag>();
      // The result holds each matching tag in the order GetAll returns them, and is an empty array
      // when none match.
      foreach (MemoryTag tag in this.GetAll<MemoryTag>()) 
      {
        if (extension.AppliesTo(tag)) 
        {
          result.Add(tag);
        }
      }
      return result.ToArray();
    }

    #endregion

    /// <summary>
    ///   Provides a reference to the shared tag database
    /// </summary>
    internal IPersistentTableStorage TagDB
    {
      get { return _tagDB; }
    }

    #region ProjectComponentContainerService Methods (protected)

    /// <summary>
    ///   The newly added component is validated for a correct name
    /// </summary>
    /// <param name = "component">The IProjectComponent being added</param>
    protected override void OnAddingChild(IProjectComponent component) 
    {
      string error = null;
      // The validator reports a problem only through the error string, so an empty or null error
      // means the name passed; any other result rejects the add before the base class sees the
      // component.
      ObjectRegister.IsFullyQualifiedNameValid(component.Name, ref error);
      if (string.IsNullOrEmpty(error))
        base.OnAddingChild(component);
      else
        throw new ArgumentException(Strings.ArgumentOfAddNotValid + error, Strings.FormalParameter);
    }

    /// <summary>
    ///   Called when the newly added component needs to be registered in 
    ///   collections and registries after having been added internally.
    /// </summary>
    /// <param name = "component">The tag being registered</param>
    protected override void OnAddChild(IProjectComponent component) 
    {
      base.OnAddChild(component);

      // Set up notification handlers and references
      MemoryTag tag = (MemoryTag)component;
      // Subscribing here pairs with the unsubscribe in OnRemoveChild, so this service holds no
      // handler on a tag after the tag is removed.
      tag.PropertyChanged += OnPropertyChanged;     
      tag.SetParent(this);
    }

    /// <summary>
    ///   Called when the parent plan sets
    /// </summary>
    protected override void OnRegisterChild(IProjectComponent component) 
    {
      MemoryTag tag = (MemoryTag)component;
      tag.Connect();
      // A tag without a handle is registered and added to the tag manager
      if (tag.Handle == null) 
      {
        // Only a tag with no handle is registered by its own name and added to the tag manager, so
        // a tag that already has a handle is connected but not added a second time.
        ObjectRegister.RegisterComponent(tag, component.Name);
        _tagManager.AddTag(tag, TagCreationOption.Normal);
      }
    }

    /// <summary>
    ///   Removes relationship information for component
    ///   to release resources.
    /// </summary>
    protected override void OnRemoveChild(IProjectComponent component) 
    {
      MemoryTag tag = (MemoryTag)component;
      // Remove notification handlers
      tag.PropertyChanged -= OnPropertyChanged;
      tag.Disconnect();

      // Unregister tag
      if (ObjectRegister != null) 
      {
        // The tag manager entry is removed only when the name still resolves to a component, and a
        // KeyNotFoundException from the manager is ignored, so removing an unregistered tag still
        // completes.
        IApplicationComponent appComp = ObjectRegister.GetComponent(tag.Name);
        try
        {
          if (appComp != null)
          {
            // Remove entry from tag dictionaries
            _tagManager.RemoveTag(tag.Name);
          }
        }
        catch(KeyNotFoundException) { }
      }

      // The base removal runs last, after the handlers are detached and the tag is disconnected.
      base.OnRemoveChild(component);
    }

    /// <inheritdoc/> 
    protected override string GetServiceName() 
    {
      return "MemoryTags";
    }


    /// <inheritdoc /> 
    protected override void OnStart() 
    {
      base.OnStart();
    }

    /// <inheritdoc /> 
    protected override void OnStop() 
    {
      base.OnStop();
      // The tag database reference is cleared on stop, so TagDB returns null after the service
      // stops.
      _tagDB = null;
    }

    /// <inheritdoc/> 
    protected virtual void OnTagsModified(object sender, EventArgs e) 
    {
      if (TagsModified != null)
        TagsModified(this, EventArgs.Empty);
    }

    #endregion

    #region Event Handlers (private)

    /// <summary>
    ///   Handles updates to tag members
    /// </summary>
    private void OnPropertyChanged(object c, PropertyChangedEventArgs e) 
    {
      // Only Name and Description changes raise TagsModified; other property changes on a tag are
      // ignored.
      if (e.PropertyName == "Name" || e.PropertyName == "Description")
        OnTagsModified(this, e);
    }

    #endregion
  }
}

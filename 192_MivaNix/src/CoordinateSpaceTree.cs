using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;
namespace MivaNix {
  /// <summary>
  /// Managed wrapper that owns one native tree through _interopHandle. Every member except Handle,
  /// Equals and the operators first checks that the handle is not null and throws
  /// ObjectDisposedException if it is, so a null handle is the only "disposed" state this class
  /// recognises.
  /// </summary>
  public sealed class CoordinateSpaceTree : ChangedEventShareableBase, Cognex.Rbbt.IObject {
    /// <summary>
    /// Adopts a handle that already exists instead of constructing a new native tree. The caller
    /// must pass a live handle, because this constructor performs no null check and every later
    /// call relies on it.
    /// </summary>
    internal CoordinateSpaceTree(InteropHandle handle) => _interopHandle = handle;
    public CoordinateSpaceTree()
    {
      // The native constructor reports failure through the returned InstanceData. The out value is
      // wrapped in a handle only after ThrowIfError has passed, so a failed construction never
      // leaves a half-built object holding a handle.
      var instance = InteropSupport.MivaNix_CoordinateSpaceTree_Construct_(out var _OutResult_);
      instance.ThrowIfError();

      _interopHandle = new InteropHandle(_OutResult_);
    }
    /// <summary>
    /// Raised when this object changes.
    /// </summary>
    public override event EventHandler<ChangedEventArgs> Changed {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // The second type argument chooses the nested InteropSupport class that registers the
        // native callback for this slot. That class must match the event-args type, otherwise the
        // arguments are converted to the wrong managed type.
        EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
      }
    }
    /// <summary>
    /// Raised when a space name changes.
    /// </summary>
    public event EventHandler<NameChangeEventArgs> NameChanged {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Subscribe<NameChangeEventArgs, InteropSupport.NameChangedEvent>(Handle, 1L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<NameChangeEventArgs>(Handle, 1L, value);
      }
    }
    /// <summary>
    /// Raised when a space is added.
    /// </summary>
    public event EventHandler<SpaceAddEventArgs> SpaceAdded {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Subscribe<SpaceAddEventArgs, InteropSupport.SpaceAddedEvent>(Handle, 2L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<SpaceAddEventArgs>(Handle, 2L, value);
      }
    }
    /// <summary>
    /// Raised when a subtree is deleted.
    /// </summary>
    public event EventHandler<SubtreeDeleteEventArgs> SubtreeDeleted {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Subscribe<SubtreeDeleteEventArgs, InteropSupport.SubtreeDeletedEvent>(Handle, 3L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<SubtreeDeleteEventArgs>(Handle, 3L, value);
      }
    }
    /// <summary>
    /// Raised when a subtree is moved.
    /// </summary>
    public event EventHandler<SubtreeMoveEventArgs> SubtreeMoved {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Subscribe<SubtreeMoveEventArgs, InteropSupport.SubtreeMovedEvent>(Handle, 4L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<SubtreeMoveEventArgs>(Handle, 4L, value);
      }
    }
    /// <summary>
    /// Raised when a space's transform changes.
    /// </summary>
    public event EventHandler<TransformChangeEventArgs> TransformChanged {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Subscribe<TransformChangeEventArgs, InteropSupport.TransformChangedEvent>(Handle, 5L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<TransformChangeEventArgs>(Handle, 5L, value);
      }
    }
    /// <summary>
    /// Raised when a tree is added.
    /// </summary>
    public event EventHandler<TreeAddEventArgs> TreeAdded {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Subscribe<TreeAddEventArgs, InteropSupport.TreeAddedEvent>(Handle, 6L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<TreeAddEventArgs>(Handle, 6L, value);
      }
    }
    /// <summary>
    /// The name of the root space in the tree. The default root name is "Root". Changing this name calls the NameChanged event of the CoordinateSpaceTreeBase object.
    /// </summary>
    public string RootName { 
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        var instance = InteropSupport.MivaNix_CoordinateSpaceTree_Get_RootName(Conversion.ToHandle(this), out var _OutResult_);
        instance.ThrowIfError();

        return Conversion.GetString(_OutResult_);
      }
     set {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        var instance = InteropSupport.MivaNix_CoordinateSpaceTree_Set_RootName(Conversion.ToHandle(this), value);
        instance.ThrowIfError();
      }
    }
    /// <summary>
    /// True if the Changed event is suspended, or false otherwise.
    /// </summary>
    public override int ChangedEventSuspended { 
      get { 
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        var instance = InteropSupport.MivaNix_CoordinateSpaceTree_Get_ChangedEventSuspended(Conversion.ToHandle(this), out var _OutResult_);
        instance.ThrowIfError();

        return (_OutResult_);
      }
    }
    /// <summary>
    /// Adds a new space to this tree below the given parent space, with the specified transform.
    /// </summary>
    /// <param name="parentSpaceName">The parent space's full name, used to locate the parent space.</param>
    /// <param name="newSpaceName">The new space's full pathname, which contains the new space name (the string of characters following the last "."). </param>
    /// <param name="parentFromNew">The new transform, from the new space to the parent space.</param>
    /// <param name="copyTransform">Determines whether or not to copy the transform. Options are true or false.</param>
    /// <param name="duplicateHandling">How to handle a duplicate space name, one that collides with a different space of the same name. Options are: MivaNix.AddSpaceConstants.CheckExternalOnly , MivaNix.AddSpaceConstants.CheckForReferenceErrorsOnly, and MivaNix.AddSpaceConstants.IgnoreDuplicates.</param>
    public void AddSpace(string parentSpaceName, string newSpaceName, ITransform2D parentFromNew, bool copyTransform, AddSpaceConstants duplicateHandling)
    {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      // A null parentFromNew reaches Conversion.ToHandle unchanged. What happens next depends on
      // Conversion, so this method adds no null check of its own.
      var instance = InteropSupport.MivaNix_CoordinateSpaceTree_AddSpace_0_const_std_string_ref__1_const_std_string_ref__2_std_shared_ptr_MivaNix_ITransform2D__3_bool_4_MivaNix_AddSpaceConstants(Conversion.ToHandle(this), parentSpaceName, newSpaceName, Conversion.ToHandle(parentFromNew), copyTransform, duplicateHandling);
      instance.ThrowIfError();
    }
    /// <summary>
    /// Adds a copy of a coordinate space tree below the given parent space. The specified transform of the tree is from the space of the given parent space to the space of the top of the tree to be added.
    /// </summary>
    /// <param name="parentSpaceName">The full pathname (not partial pathname) of the parent space.</param>
    /// <param name="treeToAdd">Coordinate space tree to be added.</param>
    /// <param name="parentFromTreeRoot">The new transform, from the space of the parent space to the space of the newly added tree. </param>
    /// <param name="copyTransform">Determines whether or not to copy the transform. Options are true or false.</param>
    /// <param name="duplicateHandling">How to handle a duplicate space name, one that collides with a different space of the same name. Options are: MivaNix.AddSpaceConstants.CheckExternalOnly , MivaNix.AddSpaceConstants.CheckForReferenceErrorsOnly, and MivaNix.AddSpaceConstants.IgnoreDuplicates.</param>
    public void AddTree(string parentSpaceName, CoordinateSpaceTree treeToAdd, ITransform2D parentFromTreeRoot, bool copyTransform, AddSpaceConstants duplicateHandling)
    {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      var instance = InteropSupport.MivaNix_CoordinateSpaceTree_AddTree_0_const_std_string_ref__1_std_shared_ptr_MivaNix_CoordinateSpaceTree__2_std_shared_ptr_MivaNix_ITransform2D__3_bool_4_MivaNix_AddSpaceConstants(Conversion.ToHandle(this), parentSpaceName, Conversion.ToHandle(treeToAdd), Conversion.ToHandle(parentFromTreeRoot), copyTransform, duplicateHandling);
      instance.ThrowIfError();
    }
    /// <summary>
    /// Returns a string collection of all child spaces that are descendants of the given space, based on its tree hierarchy.
    /// </summary>
    /// <param name="spaceName">The space's name, used to locate the space.</param>
    /// <param name="pathnameFormat">Options are: MivaNix.SpaceTreePathnameConstants.Full , and MivaNix.SpaceTreePathnameConstants.Partial.</param>
    /// <param name="childrenOnly">When true, returns all child spaces whose parent is this space. When false, returns all child spaces that are descendants of this space.</param>
    /// <returns>Returns a string collection of all child spaces that are descendants of the given space, from the given hierarchy.</returns>
    public StringCollection AllChildNames(string spaceName, SpaceTreePathnameConstants pathnameFormat, bool childrenOnly)
    {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      var instance = InteropSupport.MivaNix_CoordinateSpaceTree_AllChildNames_0_const_std_string_ref__1_MivaNix_SpaceTreePathnameConstants_2_bool(Conversion.ToHandle(this), spaceName, pathnameFormat, childrenOnly, out var _OutResult_);
      instance.ThrowIfError();

      return Conversion.GetObject<StringCollection>(_OutResult_);
    }
    /// <summary>
    /// Changes a space's name.
    /// </summary>
    /// <param name="spaceName">The space's name, used to locate the space.</param>
    /// <param name="newSpaceName">The new space's full pathname, which contains the new space name (the string of characters following the last "."). </param>
    public void ChangeName(string spaceName, string newSpaceName)
    {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      var instance = InteropSupport.MivaNix_CoordinateSpaceTree_ChangeName_0_const_std_string_ref__1_const_std_string_ref_(Conversion.ToHandle(this), spaceName, newSpaceName);
      instance.ThrowIfError();
    }
    /// <summary>
    /// Changes a child space's transform.
    /// </summary>
    /// <param name="childSpaceName">The child space's name, used to locate the space.</param>
    /// <param name="newParentFromChild">The new transform, from the new child space to the parent space.</param>
    /// <param name="copyTransform">Determines whether or not to copy the transform. Options are true or false.</param>
    public void ChangeTransform(string childSpaceName, ITransform2D newParentFromChild, bool copyTransform)
    {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      var instance = InteropSupport.MivaNix_CoordinateSpaceTree_ChangeTransform_0_const_std_string_ref__1_std_shared_ptr_MivaNix_ITransform2D__2_bool(Conversion.ToHandle(this), childSpaceName, Conversion.ToHandle(newParentFromChild), copyTransform);
      instance.ThrowIfError();
    }
    /// <summary>
    /// Returns a string collection of all child spaces that are descendants of the given space, based on its tree hierarchy. When pathnameFormat is Full, full names will be returned; when pathnameFormat is Partial, partial names will be returned.
    /// </summary>
    /// <param name="spaceName">The space's name, used to locate the space.</param>
    /// <param name="pathnameFormat">Options are: MivaNix.SpaceTreePathnameConstants.Full , and MivaNix.SpaceTreePathnameConstants.Partial.</param>
    /// <returns>A string collection of all child spaces that are descendants of the given space, based on its tree hierarchy.</returns>
    public StringCollection ChildNames(string spaceName, SpaceTreePathnameConstants pathnameFormat)
    {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      var instance = InteropSupport.MivaNix_CoordinateSpaceTree_ChildNames_0_const_std_string_ref__1_MivaNix_SpaceTreePathnameConstants(Conversion.ToHandle(this), spaceName, pathnameFormat, out var _OutResult_);
      instance.ThrowIfError();

      return Conversion.GetObject<StringCollection>(_OutResult_);
    }
    /// <summary>
    /// Copies a subtree containing a given space and all its child spaces.
    /// </summary>
    /// <param name="spaceName">The space's name, used to locate the space.</param>
    /// <returns>A deep copy of this tree, all the way to the root, not only to the given space.</returns>
    public CoordinateSpaceTree CopySubtree(string spaceName)
    {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      var instance = InteropSupport.MivaNix_CoordinateSpaceTree_CopySubtree_0_const_std_string_ref_const_(Conversion.ToHandle(this), spaceName, out var _OutResult_);
      instance.ThrowIfError();

      return Conversion.GetObject<CoordinateSpaceTree>(_OutResult_);
    }
    /// <summary>
    /// Copies a coordinate space tree. This method copies the tree down from the root, not from the given space.
    /// </summary>
    /// <returns>Copy of the coordinate space tree.</returns>
    public CoordinateSpaceTree CopyTree()
    {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      var instance = InteropSupport.MivaNix_CoordinateSpaceTree_CopyTree_const_(Conversion.ToHandle(this), out var _OutResult_);
      instance.ThrowIfError();

      return Conversion.GetObject<CoordinateSpaceTree>(_OutResult_);
    }
    /// <summary>
    /// Deletes the subtree beginning at the given space.
    /// </summary>
    /// <param name="spaceName">The parameter "space" to be deleted at the top of the subtree.</param>
    public void DeleteSubtree(string spaceName)
    {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      var instance = InteropSupport.MivaNix_CoordinateSpaceTree_DeleteSubtree_0_const_std_string_ref_(Conversion.ToHandle(this), spaceName);
      instance.ThrowIfError();
    }
    /// <summary>
    /// Finds spaces with the given child name in the tree. It may return more than total spaces.
    /// </summary>
    /// <param name="spaceName">The given child space of the originally named space, used to locate a space to be returned.</param>
    /// <returns>Any space(s) that has the originally named space as the child space's last name. This is useful on finding space(s) with unknown path.</returns>
    public StringCollection FindNames(string spaceName)
    {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      var instance = InteropSupport.MivaNix_CoordinateSpaceTree_FindNames_0_const_std_string_ref_(Conversion.ToHandle(this), spaceName, out var _OutResult_);
      instance.ThrowIfError();

      return Conversion.GetObject<StringCollection>(_OutResult_);
    }
    /// <summary>
    /// Returns the transform specified. The transform is from the space of the "to" space to the space of the "from" space.
    /// </summary>
    /// <param name="toSpaceName">Transform space names.</param>
    /// <param name="fromSpaceName">Transform space names.</param>
    /// <returns>Returns the transform from the space of the toSpaceName to the space of the fromSpaceName.</returns>
    public ITransform2D GetTransform(string toSpaceName, string fromSpaceName)
    {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      var instance = InteropSupport.MivaNix_CoordinateSpaceTree_GetTransform_0_const_std_string_ref__1_const_std_string_ref_const_(Conversion.ToHandle(this), toSpaceName, fromSpaceName, out var _OutResult_);
      instance.ThrowIfError();

      return Conversion.GetObject<ITransform2D>(_OutResult_);
    }
    /// <summary>
    /// Returns the full pathname of a space given a full pathname, partial pathname, or the empty string. It returns the full space name associated with the parameter spaceName.
    /// </summary>
    /// <param name="spaceName">An original spaceName to be looked up.</param>
    /// <param name="pathnameFormat">Options are: MivaNix.SpaceTreePathnameConstants.Full , and MivaNix.SpaceTreePathnameConstants.Partial.</param>
    /// <returns>Returns a full name of a space given a full pathname, partial pathname, or the empty string ("") (default is the root space).</returns>
    public string LookUpName(string spaceName, SpaceTreePathnameConstants pathnameFormat)
    {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      var instance = InteropSupport.MivaNix_CoordinateSpaceTree_LookUpName_0_const_std_string_ref__1_MivaNix_SpaceTreePathnameConstants(Conversion.ToHandle(this), spaceName, pathnameFormat, out var _OutResult_);
      instance.ThrowIfError();

      return Conversion.GetString(_OutResult_);
    }
    /// <summary>
    /// Move a subtree beginning at the given space to the new place. If the space to be moved has child space(s) with the same name as a child space under the new parent, use the parameter duplicateHandling to specify how that should be handled.
    /// </summary>
    /// <param name="spaceName">The space's name, used to locate the space.</param>
    /// <param name="newParentSpaceName">The new parent space's full pathname of the space to be moved.</param>
    /// <param name="duplicateHandling">How to handle a duplicate space name, one that collides with a different space of the same name. Options are: MivaNix.AddSpaceConstants.CheckExternalOnly , MivaNix.AddSpaceConstants.CheckForReferenceErrorsOnly, and MivaNix.AddSpaceConstants.IgnoreDuplicates.</param>
    public void MoveSubtree(string spaceName, string newParentSpaceName, AddSpaceConstants duplicateHandling)
    {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      var instance = InteropSupport.MivaNix_CoordinateSpaceTree_MoveSubtree_0_const_std_string_ref__1_const_std_string_ref__2_MivaNix_AddSpaceConstants(Conversion.ToHandle(this), spaceName, newParentSpaceName, duplicateHandling);
      instance.ThrowIfError();
    }
    /// <summary>
    /// Returns the parent space's name given a space's name and the path format for the space's name.
    /// </summary>
    /// <param name="spaceName">The space's name, used to locate the space.</param>
    /// <param name="pathnameFormat">Options are: MivaNix.SpaceTreePathnameConstants.Full , and MivaNix.SpaceTreePathnameConstants.Partial.</param>
    /// <returns>Returns a parent space's name.Returns the parent space name given the (partial or full) name of a space in the tree, or the empty string ("") if there is no parent space (default).</returns>
    public string ParentName(string spaceName, SpaceTreePathnameConstants pathnameFormat)
    {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      var instance = InteropSupport.MivaNix_CoordinateSpaceTree_ParentName_0_const_std_string_ref__1_MivaNix_SpaceTreePathnameConstants(Conversion.ToHandle(this), spaceName, pathnameFormat, out var _OutResult_);
      instance.ThrowIfError();

      return Conversion.GetString(_OutResult_);
    }
    /// <summary>
    /// Resolves a partial name to a unique full name.
    /// </summary>
    /// <param name="startingSpaceName">The space to be resolved starting from this space's full pathname. If an empty string ("") is specified, resolution starts from the root.</param>
    /// <param name="nameToResolve">The name to be resolved. A full name will be looked up relative to the root space.</param>
    /// <returns>A unique full name of a given partial name.</returns>
    public string ResolvePartialName(string startingSpaceName, string nameToResolve)
    {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      var instance = InteropSupport.MivaNix_CoordinateSpaceTree_ResolvePartialName_0_const_std_string_ref__1_const_std_string_ref_(Conversion.ToHandle(this), startingSpaceName, nameToResolve, out var _OutResult_);
      instance.ThrowIfError();

      return Conversion.GetString(_OutResult_);
    }
    /// <summary>
    /// Verify the spaceName as a child space under the parentSpaceName. The spaceName string can be any form of pathname. If any space in the string is "ambiguous," that is, does not have a unique full name, the parameter returns empty string ("").
    /// </summary>
    /// <param name="parentSpaceName">The parent space to be tested, determined by a pathname.</param>
    /// <param name="childSpaceName">The child space to be tested, determined by a pathname.</param>
    /// <param name="pathnameFormat">Options are: MivaNix.SpaceTreePathnameConstants.Full , and MivaNix.SpaceTreePathnameConstants.Partial.</param>
    /// <param name="childrenOnly">Set to false for verification of any children under the parent space; true verifies only the immediate children in the parent space. </param>
    /// <param name="foundChildName">The foundChildName returns with the full pathname if true (verified) and with the empty string ("") if false.</param>
    /// <returns>Boolean value for verification: Returns True when verified or False.</returns>
    public bool VerifyChild(string parentSpaceName, string childSpaceName, SpaceTreePathnameConstants pathnameFormat, bool childrenOnly, out string foundChildName)
    {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      var instance = InteropSupport.MivaNix_CoordinateSpaceTree_VerifyChild_0_const_std_string_ref__1_const_std_string_ref__2_MivaNix_SpaceTreePathnameConstants_3_bool_4_std_string_ref_(Conversion.ToHandle(this), parentSpaceName, childSpaceName, pathnameFormat, childrenOnly, out var foundChildNameStr, out var _OutResult_);
      instance.ThrowIfError();

      foundChildName = Conversion.GetString(foundChildNameStr);
      return _OutResult_;
    }
    /// <summary>
    /// Verifies the pathname of the given space name as a space in the tree. It returns the foundName with verified name in the same pathname format.
    /// </summary>
    /// <param name="spaceName">Space to be verified by the given pathname.</param>
    /// <param name="pathnameFormat">Options are: MivaNix.SpaceTreePathnameConstants.Full , and MivaNix.SpaceTreePathnameConstants.Partial.</param>
    /// <param name="foundName">Returns a full pathname of the input space name, an emtry string ("") when the verification failes. </param>
    /// <returns>Boolean type. Returns True when the space name is verified as the space in the tree; False otherwise.</returns>
    public bool VerifyName(string spaceName, SpaceTreePathnameConstants pathnameFormat, out string foundName)
    {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      var instance = InteropSupport.MivaNix_CoordinateSpaceTree_VerifyName_0_const_std_string_ref__1_MivaNix_SpaceTreePathnameConstants_2_std_string_ref_(Conversion.ToHandle(this), spaceName, pathnameFormat, out var foundNameStr, out var _OutResult_);
      instance.ThrowIfError();

      foundName = Conversion.GetString(foundNameStr);
      return _OutResult_;
    }
    /// <summary>
    /// Resume enables firing the Changed event. ResumeAndRaiseChangedEvent raises the Changed event after resuming.
    /// </summary>
    public override void ResumeAndRaiseChangedEvent()
    {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      var instance = InteropSupport.MivaNix_CoordinateSpaceTree_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
      instance.ThrowIfError();
    }
    /// <summary>
    /// Suspends the Changed event. This prevents the Changed event from firing when any changes are made to the object. ResumeAndRaiseChangedEvent and Resume enable the Changed event.
    /// </summary>
    public override void SuspendChangedEvent()
    {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      var instance = InteropSupport.MivaNix_CoordinateSpaceTree_SuspendChangedEvent_(Conversion.ToHandle(this));
      instance.ThrowIfError();
    }
    ///<summary>
    /// Returns meta for this object. The meta is an independent copy, and will not be affected by future changes to this object.
    ///</summary>
    public override MivaNix.Meta.TypeMeta GetTypeMeta()
    {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      var instance = InteropSupport.MivaNix_CoordinateSpaceTree_GetTypeMeta_const_(Conversion.ToHandle(this), out var _OutResult_);
      instance.ThrowIfError();

      return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
    }
    
    #region IObject implementation
    /// <summary>
    /// Returns the raw field without a disposed check, so it yields null after disposal.
    /// GetHashCode depends on that null to detect disposal.
    /// </summary>
    public override IInteropHandle Handle { 
      get {
        return _interopHandle;
      }
    }

    private InteropHandle _interopHandle;
    #endregion
    #region Object overrides
    public override string ToString()
    {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      var instance = InteropSupport.MivaNix_CoordinateSpaceTree_ToString_(Conversion.ToHandle(this), out var _OutResult_);
      instance.ThrowIfError();

      return Conversion.GetString(_OutResult_);
    }
    /// <summary>
    /// The hash is the native address, so two wrappers around the same native tree hash equally.
    /// This makes equality mean identity of the native object rather than of the wrapper.
    /// </summary>
    public override int GetHashCode()
    {
      if (Handle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      return Handle.Address.GetHashCode();
    }

    /// <summary>
    /// Equality compares native addresses. It is therefore true only for a wrapper of this type
    /// at the same address, and it throws ObjectDisposedException if this tree's handle is
    /// null.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (!(obj is CoordinateSpaceTree other)) {
        return false;
      }
      return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
    }

    /// <summary>
    /// The casts to object force reference comparison with null, which avoids calling this same
    /// operator recursively.
    /// </summary>
    public static bool operator ==(CoordinateSpaceTree a, CoordinateSpaceTree b)
    {
      if ((object)a == null) {
        return ((object)b == null);
      }
      return (a.Equals(b));
    }

    public static bool operator !=(CoordinateSpaceTree a, CoordinateSpaceTree b)
    {
      return !(a == b);
    }
    #endregion
    #region Internal FFI Wrappers
    /// <summary>
    /// Holds the P/Invoke entry points and the per-event callback adapters. Every native function
    /// returns InstanceData, which carries the error checked by ThrowIfError.
    /// </summary>
    private class InteropSupport
    {

      public delegate void CoordinateSpaceTreeChangedEventCallback(InstanceData sender, [Out]InstanceData arg0);

      public delegate void CoordinateSpaceTreeNameChangedEventCallback(InstanceData sender, [Out]InstanceData arg0);

      public delegate void CoordinateSpaceTreeSpaceAddedEventCallback(InstanceData sender, [Out]InstanceData arg0);

      public delegate void CoordinateSpaceTreeSubtreeDeletedEventCallback(InstanceData sender, [Out]InstanceData arg0);

      public delegate void CoordinateSpaceTreeSubtreeMovedEventCallback(InstanceData sender, [Out]InstanceData arg0);

      public delegate void CoordinateSpaceTreeTransformChangedEventCallback(InstanceData sender, [Out]InstanceData arg0);

      public delegate void CoordinateSpaceTreeTreeAddedEventCallback(InstanceData sender, [Out]InstanceData arg0);

      public class ChangedEvent : InteropEventHandler<MivaNix.ChangedEventArgs>
      {
        /// <summary>
        /// The delegate is stored in a field so that it stays reachable for as long as the handler
        /// object lives. If it were a temporary passed to native code, the garbage collector could
        /// collect it while native code still held the function pointer.
        /// </summary>
        private CoordinateSpaceTreeChangedEventCallback callback;

        public ChangedEvent()
        {
          // Converts the native sender and arguments into managed objects before raising the
          // event. The sender is typed only as object, so handlers must cast it themselves.
          callback = (sender,arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
        }
        /// <summary>
        /// releaseGCHandleFP is handed to native code so that native code can free the managed GC
        /// handle when the subscription ends. Passing any other pointer here would leak the handle
        /// or release it too early.
        /// </summary>
        protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
        {
          var instance = MivaNix_CoordinateSpaceTree_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          instance.ThrowIfError();
        }

        protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
        {
          var instance = MivaNix_CoordinateSpaceTree_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
          instance.ThrowIfError();
        }
      }

      public class NameChangedEvent : InteropEventHandler<MivaNix.NameChangeEventArgs>
      {
        private CoordinateSpaceTreeNameChangedEventCallback callback;

        public NameChangedEvent()
        {
          callback = (sender,arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<MivaNix.NameChangeEventArgs>(arg0));
        }
        protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
        {
          var instance = MivaNix_CoordinateSpaceTree_NameChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          instance.ThrowIfError();
        }

        protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
        {
          var instance = MivaNix_CoordinateSpaceTree_NameChangedEvent_Unsubscribe(eventOwner, subscriberId);
          instance.ThrowIfError();
        }
      }

      public class SpaceAddedEvent : InteropEventHandler<MivaNix.SpaceAddEventArgs>
      {
        private CoordinateSpaceTreeSpaceAddedEventCallback callback;

        public SpaceAddedEvent()
        {
          callback = (sender,arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<MivaNix.SpaceAddEventArgs>(arg0));
        }
        protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
        {
          var instance = MivaNix_CoordinateSpaceTree_SpaceAddedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          instance.ThrowIfError();
        }

        protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
        {
          var instance = MivaNix_CoordinateSpaceTree_SpaceAddedEvent_Unsubscribe(eventOwner, subscriberId);
          instance.ThrowIfError();
        }
      }

      public class SubtreeDeletedEvent : InteropEventHandler<MivaNix.SubtreeDeleteEventArgs>
      {
        private CoordinateSpaceTreeSubtreeDeletedEventCallback callback;

        public SubtreeDeletedEvent()
        {
          callback = (sender,arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<MivaNix.SubtreeDeleteEventArgs>(arg0));
        }
        protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
        {
          var instance = MivaNix_CoordinateSpaceTree_SubtreeDeletedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          instance.ThrowIfError();
        }

        protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
        {
          var instance = MivaNix_CoordinateSpaceTree_SubtreeDeletedEvent_Unsubscribe(eventOwner, subscriberId);
          instance.ThrowIfError();
        }
      }

      public class SubtreeMovedEvent : InteropEventHandler<MivaNix.SubtreeMoveEventArgs>
      {
        private CoordinateSpaceTreeSubtreeMovedEventCallback callback;

        public SubtreeMovedEvent()
        {
          callback = (sender,arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<MivaNix.SubtreeMoveEventArgs>(arg0));
        }
        protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
        {
          var instance = MivaNix_CoordinateSpaceTree_SubtreeMovedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          instance.ThrowIfError();
        }

        protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
        {
          var instance = MivaNix_CoordinateSpaceTree_SubtreeMovedEvent_Unsubscribe(eventOwner, subscriberId);
          instance.ThrowIfError();
        }
      }

      public class TransformChangedEvent : InteropEventHandler<MivaNix.TransformChangeEventArgs>
      {
        private CoordinateSpaceTreeTransformChangedEventCallback callback;

        public TransformChangedEvent()
        {
          callback = (sender,arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<MivaNix.TransformChangeEventArgs>(arg0));
        }
        protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
        {
          var instance = MivaNix_CoordinateSpaceTree_TransformChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          instance.ThrowIfError();
        }

        protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
        {
          var instance = MivaNix_CoordinateSpaceTree_TransformChangedEvent_Unsubscribe(eventOwner, subscriberId);
          instance.ThrowIfError();
        }
      }

      public class TreeAddedEvent : InteropEventHandler<MivaNix.TreeAddEventArgs>
      {
        private CoordinateSpaceTreeTreeAddedEventCallback callback;

        public TreeAddedEvent()
        {
          callback = (sender,arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<MivaNix.TreeAddEventArgs>(arg0));
        }
        protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
        {
          var instance = MivaNix_CoordinateSpaceTree_TreeAddedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          instance.ThrowIfError();
        }

        protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
        {
          var instance = MivaNix_CoordinateSpaceTree_TreeAddedEvent_Unsubscribe(eventOwner, subscriberId);
          instance.ThrowIfError();
        }
      }
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_Construct_([Out]out InstanceData _OutResult_);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_Get_RootName(System.IntPtr instance, [Out]out IntPtr _OutResult_);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_Get_ChangedEventSuspended(System.IntPtr instance, [Out]out int _OutResult_);

      /// <summary>
      /// The setter marshals the new root name as UTF-16. Getters return an IntPtr that
      /// Conversion.GetString turns into a string, so string ownership on the way back is handled
      /// by Conversion.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_Set_RootName(System.IntPtr instance, [MarshalAs(UnmanagedType.LPWStr)]string newVal);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_AddSpace_0_const_std_string_ref__1_const_std_string_ref__2_std_shared_ptr_MivaNix_ITransform2D__3_bool_4_MivaNix_AddSpaceConstants(System.IntPtr instance, [MarshalAs(UnmanagedType.LPWStr)]string parentSpaceName, [MarshalAs(UnmanagedType.LPWStr)]string newSpaceName, System.IntPtr parentFromNew, [MarshalAs(UnmanagedType.I1)]bool copyTransform, AddSpaceConstants duplicateHandling);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_AddTree_0_const_std_string_ref__1_std_shared_ptr_MivaNix_CoordinateSpaceTree__2_std_shared_ptr_MivaNix_ITransform2D__3_bool_4_MivaNix_AddSpaceConstants(System.IntPtr instance, [MarshalAs(UnmanagedType.LPWStr)]string parentSpaceName, System.IntPtr treeToAdd, System.IntPtr parentFromTreeRoot, [MarshalAs(UnmanagedType.I1)]bool copyTransform, AddSpaceConstants duplicateHandling);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_AllChildNames_0_const_std_string_ref__1_MivaNix_SpaceTreePathnameConstants_2_bool(System.IntPtr instance, [MarshalAs(UnmanagedType.LPWStr)]string spaceName, SpaceTreePathnameConstants pathnameFormat, [MarshalAs(UnmanagedType.I1)]bool childrenOnly, [Out]out InstanceData _OutResult_);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_ChangeName_0_const_std_string_ref__1_const_std_string_ref_(System.IntPtr instance, [MarshalAs(UnmanagedType.LPWStr)]string spaceName, [MarshalAs(UnmanagedType.LPWStr)]string newSpaceName);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_ChangeTransform_0_const_std_string_ref__1_std_shared_ptr_MivaNix_ITransform2D__2_bool(System.IntPtr instance, [MarshalAs(UnmanagedType.LPWStr)]string childSpaceName, System.IntPtr newParentFromChild, [MarshalAs(UnmanagedType.I1)]bool copyTransform);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_ChildNames_0_const_std_string_ref__1_MivaNix_SpaceTreePathnameConstants(System.IntPtr instance, [MarshalAs(UnmanagedType.LPWStr)]string spaceName, SpaceTreePathnameConstants pathnameFormat, [Out]out InstanceData _OutResult_);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_CopySubtree_0_const_std_string_ref_const_(System.IntPtr instance, [MarshalAs(UnmanagedType.LPWStr)]string spaceName, [Out]out InstanceData _OutResult_);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_CopyTree_const_(System.IntPtr instance, [Out]out InstanceData _OutResult_);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_DeleteSubtree_0_const_std_string_ref_(System.IntPtr instance, [MarshalAs(UnmanagedType.LPWStr)]string spaceName);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_FindNames_0_const_std_string_ref_(System.IntPtr instance, [MarshalAs(UnmanagedType.LPWStr)]string spaceName, [Out]out InstanceData _OutResult_);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_GetTransform_0_const_std_string_ref__1_const_std_string_ref_const_(System.IntPtr instance, [MarshalAs(UnmanagedType.LPWStr)]string toSpaceName, [MarshalAs(UnmanagedType.LPWStr)]string fromSpaceName, [Out]out InstanceData _OutResult_);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_LookUpName_0_const_std_string_ref__1_MivaNix_SpaceTreePathnameConstants(System.IntPtr instance, [MarshalAs(UnmanagedType.LPWStr)]string spaceName, SpaceTreePathnameConstants pathnameFormat, [Out]out IntPtr _OutResult_);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_MoveSubtree_0_const_std_string_ref__1_const_std_string_ref__2_MivaNix_AddSpaceConstants(System.IntPtr instance, [MarshalAs(UnmanagedType.LPWStr)]string spaceName, [MarshalAs(UnmanagedType.LPWStr)]string newParentSpaceName, AddSpaceConstants duplicateHandling);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_ParentName_0_const_std_string_ref__1_MivaNix_SpaceTreePathnameConstants(System.IntPtr instance, [MarshalAs(UnmanagedType.LPWStr)]string spaceName, SpaceTreePathnameConstants pathnameFormat, [Out]out IntPtr _OutResult_);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_ResolvePartialName_0_const_std_string_ref__1_const_std_string_ref_(System.IntPtr instance, [MarshalAs(UnmanagedType.LPWStr)]string startingSpaceName, [MarshalAs(UnmanagedType.LPWStr)]string nameToResolve, [Out]out IntPtr _OutResult_);

      /// <summary>
      /// Both bool out values and bool parameters are marshalled as one byte (I1), matching a C++
      /// bool. Without that attribute, the default four-byte BOOL marshalling would read the wrong
      /// width.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_VerifyChild_0_const_std_string_ref__1_const_std_string_ref__2_MivaNix_SpaceTreePathnameConstants_3_bool_4_std_string_ref_(System.IntPtr instance, [MarshalAs(UnmanagedType.LPWStr)]string parentSpaceName, [MarshalAs(UnmanagedType.LPWStr)]string childSpaceName, SpaceTreePathnameConstants pathnameFormat, [MarshalAs(UnmanagedType.I1)]bool childrenOnly, [Out]out IntPtr foundChildName, [Out][MarshalAs(UnmanagedType.I1)]out bool _OutResult_);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_VerifyName_0_const_std_string_ref__1_MivaNix_SpaceTreePathnameConstants_2_std_string_ref_(System.IntPtr instance, [MarshalAs(UnmanagedType.LPWStr)]string spaceName, SpaceTreePathnameConstants pathnameFormat, [Out]out IntPtr foundName, [Out][MarshalAs(UnmanagedType.I1)]out bool _OutResult_);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_ResumeAndRaiseChangedEvent_(System.IntPtr instance);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_SuspendChangedEvent_(System.IntPtr instance);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_GetTypeMeta_const_(System.IntPtr instance, [Out]out InstanceData _OutResult_);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_ToString_(System.IntPtr instance, [Out]out IntPtr _OutResult_);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, CoordinateSpaceTreeChangedEventCallback callback, System.IntPtr releaseGCHandle);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_NameChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, CoordinateSpaceTreeNameChangedEventCallback callback, System.IntPtr releaseGCHandle);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_NameChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_SpaceAddedEvent_Subscribe(System.IntPtr instance, long subscriberId, CoordinateSpaceTreeSpaceAddedEventCallback callback, System.IntPtr releaseGCHandle);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_SpaceAddedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_SubtreeDeletedEvent_Subscribe(System.IntPtr instance, long subscriberId, CoordinateSpaceTreeSubtreeDeletedEventCallback callback, System.IntPtr releaseGCHandle);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_SubtreeDeletedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_SubtreeMovedEvent_Subscribe(System.IntPtr instance, long subscriberId, CoordinateSpaceTreeSubtreeMovedEventCallback callback, System.IntPtr releaseGCHandle);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_SubtreeMovedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_TransformChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, CoordinateSpaceTreeTransformChangedEventCallback callback, System.IntPtr releaseGCHandle);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_TransformChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_TreeAddedEvent_Subscribe(System.IntPtr instance, long subscriberId, CoordinateSpaceTreeTreeAddedEventCallback callback, System.IntPtr releaseGCHandle);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_CoordinateSpaceTree_TreeAddedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
    }
    #endregion
  }
}

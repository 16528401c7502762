/*
 * Wraps a pointer to an unmanaged ICogCoordinateSpaceTree_Disp object and exposes it to managed
 * code. The native object is made lazily by _com() through the static __factory, or is supplied up
 * front as an IntPtr, and every native call here fetches the pointer through _com(). Serialization
 * passes that pointer with the SerializationInfo to Module1 helpers in both directions. Seven
 * events each keep a private delegate field, with locked add/remove accessors and a protected
 * raise helper. Both the explicit Dispose path and the finalizer path end in DisposeInternal.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;

namespace Cognex.VisionPro
{
    /// <include file='CognexCore.merged.xml' path='//class[@name="CogCoordinateSpaceTree"]/TypeDescTag/*' />
    /// <summary>
    /// Tree of user coordinate spaces and the mappings between them.
    /// </summary>
    [Serializable]
    [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogCoordinateSpaceTree\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Tree of user coordinate spaces and the mappings between them.")]
    public partial class CogCoordinateSpaceTree : CogObjectBase, IDaltaVanInternal, System.IDisposable, ICogChangedEvent, ICloneable, ISerializable, ICogHasChanged 
    {
        // Internal Support
        [CogDocNoneAttribute]
        protected static ccComFactory __factory;
        // Constructor for CogCoordinateSpaceTree.  Uses the standard static 
        // __factory field to find and create the unmanaged implementation
        // object of this tree.
        [CogDocNoneAttribute]
        internal virtual unsafe ICogCoordinateSpaceTree_Disp* _com()
        {
            // Every native call routes through here, so once __disposed is true no path can reach
            // the native object again.
            if (__disposed)
            {
                throw new ObjectDisposedException("CogCoordinateSpaceTree");
            }
            // The native object is only created on first demand, so a tree that is built and never
            // used allocates nothing unmanaged.
            if (__com == null)
            {
                attachCom((ICogCoordinateSpaceTree_Disp*)__factory.CreateInstance());
            }
            // The value returned is whatever attachCom left in __com, so the lazy creation above
            // depends on attachCom storing the pointer there.
            return __com;
        }

        /// <summary>
        /// A raw pointer means nothing in another process, so it is kept out of field-based
        /// serialization; the tree's state travels through GetObjectData and the deserialization
        /// constructor instead.
        /// </summary>
        [CogDocNoneAttribute]
        [NonSerialized]
        protected unsafe ICogCoordinateSpaceTree_Disp* __com;

        /// <summary>
        /// When true, _com() throws ObjectDisposedException instead of returning or creating a
        /// native object.
        /// </summary>
        [CogDocNoneAttribute]
        protected bool __disposed;

        #region Private
        [CogDocNoneAttribute]
        protected static ICogComanagedCreator Creator = null;

        /// <summary>
        /// Backing delegates for the seven events below; each is null while it has no subscribers,
        /// and each raise helper treats null as "nothing to call".
        /// </summary>
        private CogChangedEventHandler _Changed;
        private CogSpaceAddedEventHandler _SpaceAdded;
        private CogTreeAddedEventHandler _TreeAdded;
        private CogNameChangedEventHandler _NameChanged;
        private CogTransformChangedEventHandler _TransformChanged;
        private CogSubtreeDeletedEventHandler _SubtreeDeleted;
        private CogSubtreeMovedEventHandler _SubtreeMoved;

        // This constructor is used by the Deserializer.
        private unsafe CogCoordinateSpaceTree(SerializationInfo info, StreamingContext context)
        {
            // The serialized state is applied to a native object that _com() creates here, because
            // a deserialized instance starts with no pointer.
            global::Module1.SetSerializedData((global::IUnknown*)_com(), info, context);

            // for the com-code to keep the corresponding managed object in a root list
            GC.KeepAlive(this);
        }
        #endregion
        #region Construction and Destruction

        /// <include file='CognexCore.merged.xml' path='//class[@name="CogCoordinateSpaceTree"]/Constructors/Constructor3[@name="Void .ctor()"]/*' />
        [CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogCoordinateSpaceTree()
        {
        }

        /// <summary>
        /// Constructs a new instance of this class using com pointer.
        /// </summary>
        [CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogCoordinateSpaceTree(System.IntPtr impl)
        {
            // Used when a native object already exists, for example from CreatorClass, so _com()
            // will not make a second one through the factory.
            SetImpl(impl);
        }
        #region IDaltaVanInternal Members

        [CogDocNoneAttribute]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            // Creates the native object if needed, so even a freshly constructed tree hands out a
            // valid pointer; it throws instead if the tree is disposed.
            IntPtr ptr = new IntPtr(_com());
            return ptr;
        }
        #endregion


        #region member CogCoordinateSpaceTree::Dispose

        /// <include file='CognexCore.merged.xml' path='//class[@name="CogCoordinateSpaceTree"]/Destructors/Destructor3[@name="Void Dispose()"]/*' />

        [CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void DisposeManaged()
        {
            // The managed path adds nothing of its own, so explicit disposal and finalization
            // release the same resources.
            DisposeInternal();
        }

        /// <summary>
        /// Sealed so derived classes customize cleanup by overriding Dispose(bool) rather than this
        /// entry point.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            // Cleanup has already run, so the finalizer is suppressed to keep DisposeInternal from
            // running a second time on the finalizer thread.
            System.GC.SuppressFinalize(this);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            // true means a caller invoked Dispose; false means the finalizer path, where other
            // managed objects may already be gone.
            if (disposing)
            {
                DisposeManaged();
            }
            else
            {
                // The finalizer path runs here.
                DisposeInternal();
            }
        }
        #endregion Dispose

        [CogDocNoneAttribute]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                // GCHandle.Alloc makes a strong handle, so the new wrapper stays alive until
                // whoever receives this IntPtr frees the handle.
                return (System.IntPtr)GCHandle.Alloc(new CogCoordinateSpaceTree(impl));
            }
        }
        #endregion Construction and Destruction

        #region StateFlags related members

        /// <summary>
        /// One collection is shared by all instances of the type and is built on first request.
        /// </summary>
        static StateFlagsCollection _stateFlags;
        /// <summary>
        /// Synchronized on a static method locks on the type, so two threads calling at once still
        /// create a single collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        static StateFlagsCollection getStateFlags()
        {
            if (_stateFlags == null)
            {
                _stateFlags = new StateFlagsCollection(typeof(CogCoordinateSpaceTree));
            }
            return _stateFlags;
        }

        StateFlagsCollection ICogChangedEvent.StateFlags
        {
            get { return getStateFlags(); }
        }

        /// <summary>
        /// A static field initializer runs during type initialization, so checkTypeInitialization
        /// is called once before the type is first used.
        /// </summary>
        static long forceInit = checkTypeInitialization();

        #endregion
        #region member ICogCoordinateSpaceTree.GetSerializedData
        /// <summary>
        /// Have to use explicit implementation for ISerializable
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Forwards to the protected virtual so a derived class's override is the one the
            // formatter reaches.
            this.GetObjectData(info, context);
        }

        /// <summary>
        /// Serializes this instance.
        /// </summary>
        /// <param name="info">Where to store the serialized data</param>
        /// <param name="context">The context of the serialization</param>
        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            global::Module1.GetSerializedData((global::IUnknown*)_com(), info, context);
            // Example: State = Persistence (8) gives 8 & 8 = 8, so HasChanged is cleared as the
            // state is saved; State = Clone (64) gives 64 & 8 = 0, so a copy leaves the flag
            // alone.
            if ((context.State & StreamingContextStates.Persistence) != 0)
            {
                ((ICogHasChanged)this).HasChanged = false;
            }
            // for the com-code to keep the corresponding managed object in a root list
            System.GC.KeepAlive(this);
        }
        #endregion

        #region member ICogCoordinateSpaceTree.Clone
        /// <include file='CognexCore.merged.xml' path='//class[@name="CogCoordinateSpaceTree"]/Miscellaneous/Method1[@name="Object Clone()"]/*' />
        object ICloneable.Clone()
        {
            // Forwards to the virtual Clone so a derived class's override is the one ICloneable
            // callers get.
            return Clone();
        }

        /// <summary>Returns a deep copy of this class instance.  Derived classes that
        /// implement Clone should override this method; other clients who wish to
        /// clone this instance should call ICloneable.Clone.  See also
        /// CogSerializer.DeepCopyObject </summary> 
        [CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            // Copying goes through the constructor that takes an existing tree, so a derived class
            // must override Clone to return its own type.
            return new CogCoordinateSpaceTree(this);
        }

        #endregion

        #region member CogCoordinateSpaceTree::Changed
        // Event Declaration
        /// <include file='CognexCore.merged.xml' path='//event[@name="Changed"]/MetaData/*' />
        [CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
        public virtual event CogChangedEventHandler Changed
        {
            // Synchronized accessors lock on this instance, so concurrent subscribe and
            // unsubscribe calls cannot lose a handler while the delegate is rebuilt.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Combine with a null field yields value itself, so the first subscriber needs no
                // special case.
                _Changed = (CogChangedEventHandler)System.Delegate.Combine(_Changed, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removing a handler that was never added returns the list unchanged; removing the
                // last one sets the field back to null.
                _Changed = (CogChangedEventHandler)System.Delegate.Remove(_Changed, value);
            }
        }
        // Event Raise
        [SpecialNameAttribute]
        /// <include file='CognexCore.merged.xml' path='//event[@name="Changed"]/MetaData/*' />
        protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
        {
            CogChangedEventHandler cb;
            // Reading the field once into a local means an unsubscribe on another thread between
            // the check and the call cannot leave a null to invoke.
            cb = _Changed;
            // The object cast forces a plain reference comparison instead of the delegate
            // inequality operator.
            if ((object)cb != null)
            {
                cb(value0, value1);
            }
        }
        #endregion

        #region member CogCoordinateSpaceTree::SpaceAdded
        // Event Declaration
        /// <include file='CognexCore.merged.xml' path='//event[@name="SpaceAdded"]/MetaData/*' />
        [CogDocSummaryAttribute("Occurs after a new space is added to this tree.")]
        public event CogSpaceAddedEventHandler SpaceAdded
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Same locked combine as Changed; this event has no virtual accessors, so derived
                // classes cannot replace its storage.
                _SpaceAdded = (CogSpaceAddedEventHandler)System.Delegate.Combine(_SpaceAdded, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _SpaceAdded = (CogSpaceAddedEventHandler)System.Delegate.Remove(_SpaceAdded, value);
            }
        }
        // Event Raise
        [SpecialNameAttribute]
        /// <include file='CognexCore.merged.xml' path='//event[@name="SpaceAdded"]/MetaData/*' />
        protected void raise_SpaceAdded(object value0, CogSpaceAddedEventArgs value1)
        {
            // Copied to a local before the null check for the same race reason as raise_Changed.
            CogSpaceAddedEventHandler cb;
            cb = _SpaceAdded;
            if ((object)cb != null)
            {
                cb(value0, value1);
            }
        }
        #endregion

        #region member CogCoordinateSpaceTree::TreeAdded
        // Event Declaration
        /// <include file='CognexCore.merged.xml' path='//event[@name="TreeAdded"]/MetaData/*' />
        [CogDocSummaryAttribute("Occurs after a new tree is added to this tree.")]
        public event CogTreeAddedEventHandler TreeAdded
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Same locked combine pattern as the other events.
                _TreeAdded = (CogTreeAddedEventHandler)System.Delegate.Combine(_TreeAdded, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _TreeAdded = (CogTreeAddedEventHandler)System.Delegate.Remove(_TreeAdded, value);
            }
        }
        // Event Raise
        [SpecialNameAttribute]
        /// <include file='CognexCore.merged.xml' path='//event[@name="TreeAdded"]/MetaData/*' />
        protected void raise_TreeAdded(object value0, CogTreeAddedEventArgs value1)
        {
            // A tree with no TreeAdded subscribers makes this a no-op.
            CogTreeAddedEventHandler cb;
            cb = _TreeAdded;
            if ((object)cb != null)
            {
                cb(value0, value1);
            }
        }
        #endregion

        #region member CogCoordinateSpaceTree::NameChanged
        // Event Declaration
        /// <include file='CognexCore.merged.xml' path='//event[@name="NameChanged"]/MetaData/*' />
        [CogDocSummaryAttribute("Occurs after a space name is changed in this tree.")]
        public event CogNameChangedEventHandler NameChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Same locked combine pattern as the other events.
                _NameChanged = (CogNameChangedEventHandler)System.Delegate.Combine(_NameChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _NameChanged = (CogNameChangedEventHandler)System.Delegate.Remove(_NameChanged, value);
            }
        }
        // Event Raise
        [SpecialNameAttribute]
        /// <include file='CognexCore.merged.xml' path='//event[@name="NameChanged"]/MetaData/*' />
        protected void raise_NameChanged(object value0, CogNameChangedEventArgs value1)
        {
            // Copied to a local so a concurrent unsubscribe cannot null the delegate between check
            // and call.
            CogNameChangedEventHandler cb;
            cb = _NameChanged;
            if ((object)cb != null)
            {
                cb(value0, value1);
            }
        }
        #endregion

        #region member CogCoordinateSpaceTree::TransformChanged
        // Event Declaration
        /// <include file='CognexCore.merged.xml' path='//event[@name="TransformChanged"]/MetaData/*' />
        [CogDocSummaryAttribute("Occurs after a transform is changed in this tree.  Note that the meaning of any spaces descending from the changed transform will also be altered.  This event can be fired in a variety of ways.  For example: (1) by a call to the ChangeTransform method, (2) by call to the AddSpace method that replaces an existing transform, (3) by modifying a transform that was added to the tree by reference (not copied).")]
        public event CogTransformChangedEventHandler TransformChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Same locked combine pattern as the other events.
                _TransformChanged = (CogTransformChangedEventHandler)System.Delegate.Combine(_TransformChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _TransformChanged = (CogTransformChangedEventHandler)System.Delegate.Remove(_TransformChanged, value);
            }
        }
        // Event Raise
        [SpecialNameAttribute]
        /// <include file='CognexCore.merged.xml' path='//event[@name="TransformChanged"]/MetaData/*' />
        protected void raise_TransformChanged(object value0, CogTransformChangedEventArgs value1)
        {
            // Handlers run synchronously on the calling thread, in subscription order.
            CogTransformChangedEventHandler cb;
            cb = _TransformChanged;
            if ((object)cb != null)
            {
                cb(value0, value1);
            }
        }
        #endregion

        #region member CogCoordinateSpaceTree::SubtreeDeleted
        // Event Declaration
        /// <include file='CognexCore.merged.xml' path='//event[@name="SubtreeDeleted"]/MetaData/*' />
        [CogDocSummaryAttribute("Occurs after a subtree is deleted from this tree.")]
        public event CogSubtreeDeletedEventHandler SubtreeDeleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Same locked combine pattern as the other events.
                _SubtreeDeleted = (CogSubtreeDeletedEventHandler)System.Delegate.Combine(_SubtreeDeleted, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _SubtreeDeleted = (CogSubtreeDeletedEventHandler)System.Delegate.Remove(_SubtreeDeleted, value);
            }
        }
        // Event Raise
        [SpecialNameAttribute]
        /// <include file='CognexCore.merged.xml' path='//event[@name="SubtreeDeleted"]/MetaData/*' />
        protected void raise_SubtreeDeleted(object value0, CogSubtreeDeletedEventArgs value1)
        {
            // Copied to a local so a concurrent unsubscribe cannot null the delegate between check
            // and call.
            CogSubtreeDeletedEventHandler cb;
            cb = _SubtreeDeleted;
            if ((object)cb != null)
            {
                cb(value0, value1);
            }
        }
        #endregion

        #region member CogCoordinateSpaceTree::SubtreeMoved
        // Event Declaration
        /// <include file='CognexCore.merged.xml' path='//event[@name="SubtreeMoved"]/MetaData/*' />
        [CogDocSummaryAttribute("Occurs after a subtree is moved within this tree.")]
        public event CogSubtreeMovedEventHandler SubtreeMoved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Same locked combine pattern as the other events.
                _SubtreeMoved = (CogSubtreeMovedEventHandler)System.Delegate.Combine(_SubtreeMoved, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _SubtreeMoved = (CogSubtreeMovedEventHandler)System.Delegate.Remove(_SubtreeMoved, value);
            }
        }
        // Event Raise
        [SpecialNameAttribute]
        /// <include file='CognexCore.merged.xml' path='//event[@name="SubtreeMoved"]/MetaData/*' />
        protected void raise_SubtreeMoved(object value0, CogSubtreeMovedEventArgs value1)
        {
            // Copied to a local so a concurrent unsubscribe cannot null the delegate between check
            // and call.
            CogSubtreeMovedEventHandler cb;
            cb = _SubtreeMoved;
            if ((object)cb != null)
            {
                // An exception thrown by a handler propagates to whoever called the raise helper,
                // and later handlers in the list do not run.
                cb(value0, value1);
            }
        }
        #endregion

    }
}

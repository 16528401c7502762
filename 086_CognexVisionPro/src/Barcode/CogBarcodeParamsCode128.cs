/*
 * Wraps a native barcode parameter object, held as an ICogBarcodeParamsCode128_Disp pointer, in a
 * managed class that takes part in VisionPro serialization, cloning, change events and disposal.
 * GetComPointer guards that pointer: it rejects use after disposal and, on first need, creates the
 * native instance from a factory shared by the whole class. Each constructor picks how the pointer
 * comes to exist: left for lazy creation, wrapped from a supplied IntPtr, or created at once and
 * then handed to the serialization helper.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;
using COGWIN;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Exceptions.Internal;

using System.ComponentModel;


namespace Cognex.VisionPro.Barcode {
    /// <summary>
    ///  Class containing the Code 128 parameters.</summary>
	/// <remarks>
	/// this class is deprecated. Please use CogIDTool instead
	/// </remarks>
    [Serializable]    [Editor("Cognex.VisionPro.Barcode.Implementation.Internal.CogBarcodeParamsCode128EditV2, Cognex.VisionPro.Barcode.Controls, Version=59.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")][Obsolete("Please use CogIDTool instead.", false)][CogDocSummary("Class containing the Code 128 parameters.")][CogDocRemarks("this class is deprecated. Please use CogIDTool instead")]public partial class CogBarcodeParamsCode128: CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal , IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent {
        [CogDocNone]
        private static ccComFactory __factory;
        
        /// <summary>
        /// Marked NonSerialized because a raw native address has no meaning once written out; state
        /// crosses serialization through GetObjectData and the serialization constructor instead.
        /// </summary>
        [NonSerialized, CogDocNone]
        unsafe private ICogBarcodeParamsCode128_Disp* __com;
        
        [CogDocNone]
        private bool __disposed;
        
        // Handle internal __com creation, if necessary
        [CogDocNone]
        unsafe internal ICogBarcodeParamsCode128_Disp* GetComPointer()
        {
            // Checked before any lazy creation, so a disposed wrapper throws
            // ObjectDisposedException rather than building a fresh native instance.
            if (__disposed)
            {
                throw new System.ObjectDisposedException("CogBarcodeParamsCode128");
            }
            // Lazy creation: while the field is null, the class factory produces a native
            // instance, which is passed to attachCom before the field is returned.
            if (__com == null)
            {
                attachCom((ICogBarcodeParamsCode128_Disp *)__factory.CreateInstance());
            }
            return __com;
        }
        /// <summary>
        /// Serialization constructor: GetComPointer first creates a new native instance, then that
        /// pointer, info and context are handed to Module1.sw.
        /// </summary>
        unsafe private CogBarcodeParamsCode128(SerializationInfo info, StreamingContext context)
        {
            changedHandler = null;
            Module1.sw((IUnknown *) GetComPointer(), info, context );
            // Keeps this wrapper reachable until the native call above has returned, so it cannot
            // be finalized while its pointer is still in use.
            System.GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Leaves the native pointer null, so no native object exists until the first call that
        /// reaches GetComPointer.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class.")]public CogBarcodeParamsCode128 ()
        {
            changedHandler = null;
        }
        
        /// <summary>
        /// Wraps an existing native instance: impl goes to the explicit SetImpl rather than through
        /// the class factory.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]public CogBarcodeParamsCode128 (System.IntPtr impl)
        {
            changedHandler = null;
            ((IDaltaVanInternal) this).SetImpl(impl);
        }
        
        [CogDocNone]unsafe System.IntPtr IDaltaVanInternal.GetImpl()
        {
            
            System.IntPtr ret = new System.IntPtr(GetComPointer());
            return ret;
        }
        
        /// <summary>
        /// Finalization is suppressed before Dispose(true) runs, so the garbage collector will not
        /// also queue this object for its finalizer.
        /// </summary>
        void IDisposable.Dispose()
        {
            System.GC.SuppressFinalize(this);
            this.Dispose(true);
        }
        
        [CogDocNone]private static ICogComanagedCreator Creator;
        
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(info, context);
        }
        
        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Module1.sv((IUnknown *) GetComPointer(), info, context );
            // Only a context carrying the Persistence flag clears HasChanged; cloning or other
            // non-persisting contexts leave the flag as it was.
            if ( (context.State & StreamingContextStates.Persistence) != 0 )
            {
                ((ICogHasChanged) this).HasChanged = false;
            }
            System.GC.KeepAlive(this);
        }
        
        object ICloneable.Clone()
        {
            return Clone();
        }
        
        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]protected virtual object Clone()
        {
            return new CogBarcodeParamsCode128(this);
        }
        
        private static StateFlagsCollection _stateFlags;
        
        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls still build
        /// only one StateFlagsCollection for the class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]private static StateFlagsCollection getStateFlags()
        {
            if (_stateFlags == null)
            {
                _stateFlags = new StateFlagsCollection(typeof(CogBarcodeParamsCode128));
            }
            return _stateFlags;
        }
        
        StateFlagsCollection ICogChangedEvent.StateFlags
        {
            get {
                return getStateFlags();
            }
        }
        
        private const long Sf0 = 1L;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]public static long SfEnabled;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LengthMin may have changed.")]public static long SfLengthMin;
        
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LengthMax may have changed.")]public static long SfLengthMax;
        
        private static long forceInit;
        // Changed event
        [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]private CogChangedEventHandler changedHandler;
        
        [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]public override event CogChangedEventHandler Changed {
            // Synchronized add and remove lock on the instance, so two threads subscribing at once
            // cannot lose a handler while Delegate.Combine or Remove builds the new list.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]add {
                changedHandler = (CogChangedEventHandler)System.Delegate.Combine(changedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]remove {
                changedHandler = (CogChangedEventHandler)System.Delegate.Remove(changedHandler, value);
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]protected void raise_Changed(object i1, CogChangedEventArgs i2)
        {
            CogChangedEventHandler handler;
            // Copying to a local first means a concurrent remove between the null check and the
            // call cannot leave a null delegate to invoke.
            handler = changedHandler;
            if (handler != null)
            {
                handler(i1, i2);
            }
        }

        /// <summary>
        /// Suppresses the finalizer and then runs FinalizeCore at once, on the calling thread
        /// rather than later from the garbage collector.
        /// </summary>
        private void DisposeAndFinalize()
        {
            System.GC.SuppressFinalize(this);
            this.FinalizeCore();
        }

        [CogDocNone]private class CreatorClass : ICogComanagedCreator
        {
            public virtual System.IntPtr CreateInstance(System.IntPtr impl)
            {
                // Wraps impl in a new managed instance and returns a normal GCHandle as an IntPtr;
                // that handle keeps the instance rooted until Free is called on it.
                return (System.IntPtr) GCHandle.Alloc(new CogBarcodeParamsCode128(impl));
            }
        }
    }
}

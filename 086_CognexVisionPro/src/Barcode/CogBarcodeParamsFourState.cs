using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Barcode
{
	/// <summary>
	/// Class containing the 4-State parameters.
	/// </summary>
	/// <remarks>
	/// <bold>this class is deprecated.  Please use CogIDTool instead</bold>
	/// </remarks>
	[Serializable]
    [Editor("Cognex.VisionPro.Barcode.Implementation.Internal.CogBarcodeParamsFourStateEditV2, Cognex.VisionPro.Barcode.Controls, Version=59.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [Obsolete("Please use CogIDTool instead.", false)]
    public partial class CogBarcodeParamsFourState : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, IDisposable, ICloneable, ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, Cognex.VisionPro.ICogChangedEvent
	{
		[CogDocNone()] private static ccComFactory __factory = null;
		/// <summary>
		/// The native pointer is meaningful only inside this process, so it is kept out of the
		/// serialized fields; the object's state travels through Module1.sv and Module1.sw instead.
		/// </summary>
		[NonSerialized][CogDocNone()] private unsafe ICogBarcodeParamsFourState_Disp* __com = null;
		[CogDocNone()] private bool __disposed = false;
		[CogDocNone()] private static ICogComanagedCreator Creator = new CreatorClass();

		/// <summary>
		/// The state flags for this type.
		/// </summary>
		static private StateFlagsCollection _stateFlags = null;

		/// <summary>
		/// Each public Sf field below is initialised from its own bit, so each of them carries
		/// a distinct value.
		/// </summary>
		private const long Sf0 = 1 << 0;
		private const long Sf1 = 1 << 1;

		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed. 
		/// </summary>
		public static long SfEnabled = Sf0;

		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value returned by Type may have changed. 
		/// </summary>
		public static long SfType = Sf1;

		private static long forceInit;

		/// <summary>
		/// Occurs when one or more parts of the object's state may have changed.
		/// </summary>
		/// <seealso cref="StateFlags"/>
		/// <seealso cref="Cognex.VisionPro.ICogState"/>
		public override event CogChangedEventHandler Changed;

		[CogDocNone()]
		internal unsafe ICogBarcodeParamsFourState_Disp* GetComPointer()
		{
			// A disposed instance must never reach native code again, so every path to the pointer
			// checks this flag first.
			if (__disposed)
			{
				throw new ObjectDisposedException("CogBarcodeParamsFourState");
			}

			// The native object is created on first use, so a default-constructed instance holds
			// no native resources until something asks for the pointer.
			if (__com == null)
			{
				attachCom((ICogBarcodeParamsFourState_Disp*)__factory.CreateInstance());
			}

			return __com;
		}
		
		/// <summary>
		/// This is the deserialization constructor. GetComPointer creates a fresh native object
		/// here, because the pointer field is never serialized, and the saved state is then written
		/// into it.
		/// </summary>
		private unsafe CogBarcodeParamsFourState(SerializationInfo info, StreamingContext context)
		{
			Changed = null;
	
			Module1.sw((IUnknown*)GetComPointer(), info, context);
			// This keeps the wrapper reachable until the native call returns, so it cannot be
			// finalized while the raw pointer is still in use.
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Constructs a new instance of this class.
		/// </summary>
		public CogBarcodeParamsFourState()
		{
			Changed = null;
		}

		/// <summary>
		/// Constructs a new instance of this class using com pointer.
		/// </summary>
		public CogBarcodeParamsFourState(IntPtr impl)
		{
			Changed = null;
			((IDaltaVanInternal)this).SetImpl(impl);
		}
        [CogDocNone()]
		unsafe IntPtr IDaltaVanInternal.GetImpl()
		{
			IntPtr ret = new IntPtr(GetComPointer());

			return ret;
		}

		/// <summary>
		/// Finalization is suppressed before disposing, so the finalizer cannot run a second
		/// release of the same native object.
		/// </summary>
		void IDisposable.Dispose()
		{
			GC.SuppressFinalize(this);
			this.Dispose(true);
		}
		
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{	
			GetObjectData(info, context);	
		}
			
		/// <remarks>
		/// Derived classes should call this method in order to allow the object
		/// to serialize itself.
		/// </remarks>
		protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The native object writes its own state into info, which requires a live pointer;
			// serializing a disposed instance therefore throws.
			Module1.sv((IUnknown*)GetComPointer(), info, context);

			// if we're using the CurrentState serialization mode, then we need to call
			// reset on the object to make it think it hasn't changed since the last
			// time it was serialized.
			if ((context.State & StreamingContextStates.Persistence) != 0)
			{
				((ICogHasChanged)this).HasChanged = false;
			}

			// Keeps this wrapper alive across the native serialization call above.
			GC.KeepAlive(this);
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Returns a deep copy of this class instance.  Derived classes that implement Clone
		/// should override this method; other clients who wish to clone this instance should
		///	call ICloneable.Clone. 
		/// See also CogSerializer.DeepCopyObject 
		/// </summary>
		protected virtual object Clone()
		{
			// Cloning goes through a constructor that takes the source instance rather than
			// through serialization.
			return new CogBarcodeParamsFourState(this);		
		}

		/// <summary>
		/// The lock on the type makes sure only one collection is built, even when several threads
		/// ask at once.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			if (_stateFlags == null)
			{
				_stateFlags = new StateFlagsCollection(typeof(CogBarcodeParamsFourState));
			}
			return _stateFlags;
		}

        StateFlagsCollection ICogChangedEvent.StateFlags
        {
            get { return getStateFlags(); }
        }

		[CogDocNone()]
		private class CreatorClass : ICogComanagedCreator
		{
			public virtual IntPtr CreateInstance(IntPtr impl)
			{
				// The handle keeps the new wrapper alive for native code; whoever receives this
				// pointer has to free the handle, or the wrapper is never collected.
				return (IntPtr)GCHandle.Alloc(new CogBarcodeParamsFourState(impl));
			}
		}

	}
}

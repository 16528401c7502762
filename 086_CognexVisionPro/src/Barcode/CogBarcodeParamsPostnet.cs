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
	/// Class containing the POSTNET parameters.
	/// </summary>
	/// <remarks>
	/// <bold>this class is deprecated.  Please use CogIDTool instead</bold>
	/// </remarks>
	[Serializable]
    [Editor("Cognex.VisionPro.Barcode.Implementation.Internal.CogBarcodeParamsPostnetEditV2, Cognex.VisionPro.Barcode.Controls, Version=59.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [Obsolete("Please use CogIDTool instead.", false)]
    public partial class CogBarcodeParamsPostnet : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, IDisposable, ICloneable, ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, Cognex.VisionPro.ICogChangedEvent
	{
		[CogDocNone()] private static ccComFactory __factory = null;
		/// <summary>
		/// Native pointers are process-specific, so this one is excluded from serialization; the
		/// state is moved by Module1.sv and Module1.sw.
		/// </summary>
		[NonSerialized][CogDocNone()] private unsafe ICogBarcodeParamsPostnet_Disp* __com = null;
		[CogDocNone()] private bool __disposed = false;
		[CogDocNone()] private static ICogComanagedCreator Creator = new CreatorClass();

		/// <summary>
		/// The state flags for this type.
		/// </summary>
		static private StateFlagsCollection _stateFlags = null;

		/// <summary>
		/// The four public Sf fields below each take a distinct bit shifted from this one.
		/// </summary>
		private const long Sf0 = 1 << 0;

		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed. 
		/// </summary>
		public static long SfEnabled = Sf0;

		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value returned by LengthMin may have changed. 
		/// </summary>
		public static long SfLengthMin = Sf0 << 1;

		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value returned by LengthMax may have changed. 
		/// </summary>
		public static long SfLengthMax = Sf0 << 2;

		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value returned by TransmitCheckChar may have changed. 
		/// </summary>
		public static long SfTransmitCheckChar = Sf0 << 3;

		private static long forceInit;

		/// <summary>
		/// Occurs when one or more parts of the object's state may have changed.
		/// </summary>
		/// <seealso cref="StateFlags"/>
		/// <seealso cref="Cognex.VisionPro.ICogState"/>
		public override event CogChangedEventHandler Changed;

		[CogDocNone()]
		internal unsafe ICogBarcodeParamsPostnet_Disp* GetComPointer()
		{
			// This guard runs before any native access, so use after disposal throws instead of
			// reaching a released object.
			if (__disposed)
			{
				throw new ObjectDisposedException("CogBarcodeParamsPostnet");
			}

			// Creating the native object lazily means a default wrapper holds nothing native until
			// it is first asked for its pointer.
			if (__com == null)
			{
				attachCom((ICogBarcodeParamsPostnet_Disp*)__factory.CreateInstance());
			}

			return __com;
		}
		
		/// <summary>
		/// This is the deserialization constructor. Since the pointer is never serialized, a new
		/// native object is created here first, and then Module1.sw restores the saved state into
		/// it.
		/// </summary>
		private unsafe CogBarcodeParamsPostnet(SerializationInfo info, StreamingContext context)
		{
			Changed = null;
	
			Module1.sw((IUnknown*)GetComPointer(), info, context);
			// Prevents the wrapper from being collected while the native restore is still using
			// its pointer.
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Constructs a new instance of this class.
		/// </summary>
		public CogBarcodeParamsPostnet()
		{
			Changed = null;
		}

		/// <summary>
		/// Constructs a new instance of this class using com pointer.
		/// </summary>
		public CogBarcodeParamsPostnet(IntPtr impl)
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

		void IDisposable.Dispose()
		{
			// Suppressing finalization first keeps the native object from being released twice.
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
			// The native side writes the state itself, so a live pointer is needed and a disposed
			// instance throws.
			Module1.sv((IUnknown*)GetComPointer(), info, context);

			// if we're using the CurrentState serialization mode, then we need to call
			// reset on the object to make it think it hasn't changed since the last
			// time it was serialized.
			if ((context.State & StreamingContextStates.Persistence) != 0)
			{
				((ICogHasChanged)this).HasChanged = false;
			}

			// Keeps the wrapper alive until the native serialization call returns.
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
			// The copy is built by the constructor that takes an existing instance.
			return new CogBarcodeParamsPostnet(this);		
		}

		/// <summary>
		/// Synchronized on the type, so concurrent first callers all get the same single
		/// collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			if (_stateFlags == null)
			{
				_stateFlags = new StateFlagsCollection(typeof(CogBarcodeParamsPostnet));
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
				// The handle keeps the wrapper alive for the native caller, which has to free it
				// later.
				return (IntPtr)GCHandle.Alloc(new CogBarcodeParamsPostnet(impl));
			}
		}

	}
}

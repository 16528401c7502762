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
	/// Class containing the Interleaved 2 Of 5 parameters.
	/// </summary>
	/// <remarks>
	/// <bold>this class is deprecated.  Please use CogIDTool instead</bold>
	/// </remarks>
	[Serializable]
    [Editor("Cognex.VisionPro.Barcode.Implementation.Internal.CogBarcodeParamsI2Of5EditV2, Cognex.VisionPro.Barcode.Controls, Version=59.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [Obsolete("Please use CogIDTool instead.", false)]
    public partial class CogBarcodeParamsI2Of5 : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, IDisposable, ICloneable, ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, Cognex.VisionPro.ICogChangedEvent
	{
		[CogDocNone()] private static ccComFactory __factory = null;
		/// <summary>
		/// Native pointers cannot outlive the process, so this field is skipped by the serializer;
		/// Module1.sv and Module1.sw carry the state instead.
		/// </summary>
		[NonSerialized][CogDocNone()] private unsafe ICogBarcodeParamsI2Of5_Disp* __com = null;
		[CogDocNone()] private bool __disposed = false;
		[CogDocNone()] private static ICogComanagedCreator Creator = new CreatorClass();

		/// <summary>
		/// The state flags for this type.
		/// </summary>
		static private StateFlagsCollection _stateFlags = null;

		/// <summary>
		/// SfEnabled, SfLengthMin, SfLengthMax, SfHasCheckChar and SfTransmitCheckChar each
		/// take a distinct bit shifted from this one.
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
		/// This bit will be set in the EventArgs of a Changed event every time the value returned by HasCheckChar may have changed. 
		/// </summary>
		public static long SfHasCheckChar = Sf0 << 3;

		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value returned by TransmitCheckChar may have changed. 
		/// </summary>
		public static long SfTransmitCheckChar = Sf0 << 4;

		private static long forceInit;

		/// <summary>
		/// Occurs when one or more parts of the object's state may have changed.
		/// </summary>
		/// <seealso cref="StateFlags"/>
		/// <seealso cref="Cognex.VisionPro.ICogState"/>
		public override event CogChangedEventHandler Changed;

		[CogDocNone()]
		internal unsafe ICogBarcodeParamsI2Of5_Disp* GetComPointer()
		{
			// This check must come before any native access, so a disposed wrapper throws instead
			// of handing out a released pointer.
			if (__disposed)
			{
				throw new ObjectDisposedException("CogBarcodeParamsI2Of5");
			}

			// The native object is created lazily on the first call, so constructing the wrapper
			// alone allocates nothing native.
			if (__com == null)
			{
				attachCom((ICogBarcodeParamsI2Of5_Disp*)__factory.CreateInstance());
			}

			return __com;
		}
		
		/// <summary>
		/// This is the deserialization constructor. It has to obtain a new native object, because
		/// the pointer field is never restored, before Module1.sw can copy the saved state into it.
		/// </summary>
		private unsafe CogBarcodeParamsI2Of5(SerializationInfo info, StreamingContext context)
		{
			Changed = null;
	
			Module1.sw((IUnknown*)GetComPointer(), info, context);
			// Prevents collection of this wrapper before the native state copy finishes using its
			// pointer.
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Constructs a new instance of this class.
		/// </summary>
		public CogBarcodeParamsI2Of5()
		{
			Changed = null;
		}

		/// <summary>
		/// Constructs a new instance of this class using com pointer.
		/// </summary>
		public CogBarcodeParamsI2Of5(IntPtr impl)
		{
			Changed = null;
			((IDaltaVanInternal)this).SetImpl(impl);
		}
        /// <summary>
        /// This returns the same lazily created pointer as GetComPointer, so it throws once the
        /// instance is disposed.
        /// </summary>
        [CogDocNone()]
		unsafe IntPtr IDaltaVanInternal.GetImpl()
		{
			IntPtr ret = new IntPtr(GetComPointer());

			return ret;
		}

		void IDisposable.Dispose()
		{
			// Finalization is suppressed first, so the native release in Dispose(true) cannot be
			// repeated by the finalizer.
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
			// The state is read out of the native object, so this throws ObjectDisposedException
			// after disposal.
			Module1.sv((IUnknown*)GetComPointer(), info, context);

			// if we're using the CurrentState serialization mode, then we need to call
			// reset on the object to make it think it hasn't changed since the last
			// time it was serialized.
			if ((context.State & StreamingContextStates.Persistence) != 0)
			{
				((ICogHasChanged)this).HasChanged = false;
			}

			// Keeps the wrapper reachable until the native serialization call returns.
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
			// The copy is made by the constructor that takes an existing instance, not by a
			// serializer round trip.
			return new CogBarcodeParamsI2Of5(this);		
		}

		/// <summary>
		/// Synchronizing on the type guarantees a single shared collection when several threads
		/// race on first access.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			if (_stateFlags == null)
			{
				_stateFlags = new StateFlagsCollection(typeof(CogBarcodeParamsI2Of5));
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
				// The GCHandle pins the wrapper's lifetime to the returned pointer; the receiver
				// must free it, or the object leaks.
				return (IntPtr)GCHandle.Alloc(new CogBarcodeParamsI2Of5(impl));
			}
		}

	}
}

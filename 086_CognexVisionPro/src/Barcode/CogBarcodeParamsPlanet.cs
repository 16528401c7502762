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
	/// Class containing the PLANET parameters.
	/// </summary>
	/// <remarks>
	/// <bold>this class is deprecated.  Please use CogIDTool instead</bold>
	/// </remarks>
	[Serializable]
    [Editor("Cognex.VisionPro.Barcode.Implementation.Internal.CogBarcodeParamsPlanetEditV2, Cognex.VisionPro.Barcode.Controls, Version=59.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [Obsolete("Please use CogIDTool instead.", false)]
    public partial class CogBarcodeParamsPlanet : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, IDisposable, ICloneable, ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, Cognex.VisionPro.ICogChangedEvent
	{
		[CogDocNone()] private static ccComFactory __factory = null;
		/// <summary>
		/// This field is excluded from serialization because a native address is process-local; the
		/// state is carried by Module1.sv and Module1.sw instead.
		/// </summary>
		[NonSerialized][CogDocNone()] private unsafe ICogBarcodeParamsPlanet_Disp* __com = null;
		[CogDocNone()] private bool __disposed = false;
		[CogDocNone()] private static ICogComanagedCreator Creator = new CreatorClass();

		/// <summary>
		/// The state flags for this type.
		/// </summary>
		static private StateFlagsCollection _stateFlags = null;

		/// <summary>
		/// SfEnabled, SfLengthMin, SfLengthMax and SfTransmitCheckChar each take a distinct bit
		/// shifted from this one.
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
		internal unsafe ICogBarcodeParamsPlanet_Disp* GetComPointer()
		{
			// Once disposed, the wrapper refuses to return a pointer, so no caller can touch a
			// released native object.
			if (__disposed)
			{
				throw new ObjectDisposedException("CogBarcodeParamsPlanet");
			}

			// The native instance is made on demand, so a new wrapper costs no native allocation
			// until it is first used.
			if (__com == null)
			{
				attachCom((ICogBarcodeParamsPlanet_Disp*)__factory.CreateInstance());
			}

			return __com;
		}
		
		/// <summary>
		/// This is the deserialization constructor. The pointer is never saved, so a new native
		/// object is created here and the stored state is loaded into it by Module1.sw.
		/// </summary>
		private unsafe CogBarcodeParamsPlanet(SerializationInfo info, StreamingContext context)
		{
			Changed = null;
	
			Module1.sw((IUnknown*)GetComPointer(), info, context);
			// Holds this wrapper alive until the native load above completes.
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Constructs a new instance of this class.
		/// </summary>
		public CogBarcodeParamsPlanet()
		{
			Changed = null;
		}

		/// <summary>
		/// Constructs a new instance of this class using com pointer.
		/// </summary>
		public CogBarcodeParamsPlanet(IntPtr impl)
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
		/// The finalizer is cancelled before cleanup, so native resources are released only once.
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
			// The native object serializes itself, so a live pointer is required here and disposal
			// makes this throw.
			Module1.sv((IUnknown*)GetComPointer(), info, context);

			// if we're using the CurrentState serialization mode, then we need to call
			// reset on the object to make it think it hasn't changed since the last
			// time it was serialized.
			if ((context.State & StreamingContextStates.Persistence) != 0)
			{
				((ICogHasChanged)this).HasChanged = false;
			}

			// Keeps the wrapper reachable for the duration of the native call.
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
			// This relies on a copy constructor that takes the source instance.
			return new CogBarcodeParamsPlanet(this);		
		}

		/// <summary>
		/// The type-level lock makes the lazy creation of the shared collection happen exactly once
		/// across threads.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			if (_stateFlags == null)
			{
				_stateFlags = new StateFlagsCollection(typeof(CogBarcodeParamsPlanet));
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
				// The returned handle keeps the new wrapper from being collected; its owner must
				// free it.
				return (IntPtr)GCHandle.Alloc(new CogBarcodeParamsPlanet(impl));
			}
		}

	}
}

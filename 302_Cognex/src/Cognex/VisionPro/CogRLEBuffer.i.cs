using System;

namespace Cognex.VisionPro
{
	///Class that holds a run-length-encoded representation of an image.
	[Serializable()]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Class that holds a run-length-encoded representation of an image.")]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogRLEBuffer\"]/CONTENT' />")]
	public partial class CogRLEBuffer : global::Cognex.VisionPro.Implementation.CogObjectBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable, global::System.ICloneable, global::System.Runtime.Serialization.ISerializable, global::Cognex.VisionPro.Implementation.ICogHasChanged, global::Cognex.VisionPro.ICogChangedEvent
	{
		/// <summary>
		/// Shared by all instances. GetComPointer calls CreateInstance on it, so it must be
		/// assigned before the first lazy creation, or that call throws NullReferenceException.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		protected static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory = null;
		/// <summary>
		/// The raw pointer is process-local and kept from the formatter; CogSerialize carries the
		/// native state instead.
		/// </summary>
		[global::System.NonSerializedAttribute()]
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		protected unsafe global::ICogRLEBuffer_Disp* ComHandle;
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		protected bool __disposed = false;
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		protected static new global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

		/// <summary>
		/// Single entry point to the native object. The disposed check comes before lazy creation,
		/// so a call after disposal throws rather than attaching a new object.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		internal virtual unsafe global::ICogRLEBuffer_Disp* GetComPointer()
		{
			if(__disposed) throw new global::System.ObjectDisposedException("CogRLEBuffer");
			if(ComHandle == null) attachCom((global::ICogRLEBuffer_Disp*)__factory.CreateInstance());
			
			return this.ComHandle;
		}
		
		/// <summary>
		/// Gets a native object through GetComPointer first, because CogDeserialize is handed that
		/// pointer to load into. KeepAlive keeps the wrapper reachable until the call returns.
		/// </summary>
		unsafe private CogRLEBuffer(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			ICogRLEBuffer_Disp* _this = GetComPointer();
			Module1.CogDeserialize((global::IUnknown*)_this, info, context);
			System.GC.KeepAlive(this);
		}

		///Constructs a new instance of this class.
		public CogRLEBuffer() : base()
		{
		}
		
		///Constructs a new instance of this class using com pointer.
		public CogRLEBuffer(global::System.IntPtr impl)
		{
			SetImpl(impl);
		}

		[global::Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		unsafe global::System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
		{
			IntPtr ret = new global::System.IntPtr(GetComPointer());
			return ret;
		}
		
		///Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
		private void _Dispose()
		{
			__Dispose();
		}
		
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
		
		protected unsafe virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ICogRLEBuffer_Disp* _this = GetComPointer();
			Module1.CogSerialize((global::IUnknown*)_this, info, context);
			// Only a Persistence save clears HasChanged; Clone or CrossProcess contexts leave
			// unsaved edits flagged.
			if((context.State & (global::System.Runtime.Serialization.StreamingContextStates.Persistence)) != 0) ((global::Cognex.VisionPro.Implementation.ICogHasChanged)this).HasChanged = false;
			System.GC.KeepAlive(this);
		}
		
		object global::System.ICloneable.Clone()
		{
			return this.Clone();
		}
		
		///Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject
		protected virtual object Clone()
		{
			// Always constructs a CogRLEBuffer, so a derived class must override Clone to get its
			// own type back.
			object ret = new CogRLEBuffer(this);
			return ret;
		}

		/// <summary>
		/// A static Synchronized method locks on the type, so concurrent first calls build just one
		/// collection.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			if((Object)(_stateFlags) == (Object)(null)) _stateFlags = new StateFlagsCollection(typeof(CogRLEBuffer));
			return _stateFlags;
		}
		private static StateFlagsCollection _stateFlags = null;
		
		StateFlagsCollection global::Cognex.VisionPro.ICogChangedEvent.StateFlags
		{
			get
			{
				return getStateFlags();
			}
		}
		
		/// <summary>
		/// Sf0 is 0x1, the same bit as SfInitted. The flags below use 0x1 to 0x80 (bits 0 to 7); a
		/// new flag needs an unused bit.
		/// </summary>
		private const long Sf0 = 0x1L;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Initted may have changed.")]
		public const long SfInitted = 0x1L /*0x1*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Binary may have changed.")]
		public const long SfBinary = 0x2L /*0x2*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by X may have changed.")]
		public const long SfX = 0x4L /*0x4*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Y may have changed.")]
		public const long SfY = 0x8L /*0x8*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Width may have changed.")]
		public const long SfWidth = 0x10/*0x10*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Height may have changed.")]
		public const long SfHeight = 0x20/*0x20*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetPixel may have changed.")]
		public const long SfGetPixel = 0x40/*0x40*/;
		
		///Bit mask for StateChanged events
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by NumRuns may have changed.")]
		public const long SfNumRuns = 0x80/*0x80*/;
		
		private static long forceInit = 0;
		
		///Event that is signaled when one or more parts of the object's state may have changed.
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event global::Cognex.VisionPro.CogChangedEventHandler Changed
		{
			// Accessors lock on this instance, so concurrent subscribe and unsubscribe calls
			// cannot lose a delegate.
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				ChangedHandler = (global::Cognex.VisionPro.CogChangedEventHandler)global::System.Delegate.Combine(ChangedHandler, value);
			}
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				ChangedHandler = (global::Cognex.VisionPro.CogChangedEventHandler)global::System.Delegate.Remove(ChangedHandler, value);
			}
		}
		
		private global::Cognex.VisionPro.CogChangedEventHandler ChangedHandler;
		[global::System.Runtime.CompilerServices.SpecialName]
		protected virtual void raise_Changed(object value0, global::Cognex.VisionPro.CogChangedEventArgs value1)
		{
			// The local copy stops a concurrent unsubscribe from leaving a null to invoke.
			// Handlers run synchronously, and an exception skips the rest.
			global::Cognex.VisionPro.CogChangedEventHandler nl;
			nl = ChangedHandler;
			if(nl != null) nl(value0, value1);
		}
		
		
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
		{
			if (A_0) _Dispose();
			else 
			{
				__Dispose();
			}
		}
		
		///Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
		public sealed override void Dispose()
		{
			this.Dispose(true);
			// Runs only after Dispose(true) returns, so a failed disposal leaves the object
			// registered for finalization.
			System.GC.SuppressFinalize(this);
		}
		
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		protected class CreatorClass : global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
		{
			 public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl)
			{
				// Returns a GCHandle to a new wrapper as an IntPtr. The wrapper stays alive until
				// the receiver frees the handle.
				return (global::System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogRLEBuffer(impl));
			}
		}
	}
}

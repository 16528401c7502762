/*
 * Holds the straddle caliper scorer as a native object behind the __com pointer and adds managed
 * serialization, cloning, change events and disposal on top of it. Each route to the native
 * object, namely the serialization paths and GetImpl, passes through GetComInstance, which rejects
 * use after disposal and creates the object through __factory when none is attached yet.
 * CreatorClass lets code holding only a native pointer get a pinned-alive managed wrapper for it.
 * Unlike the other scorers, it defines only the SfEnabled public flag.
 */
namespace Cognex.VisionPro.Caliper
{
	using System;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;
	[CogDocSummary("Returns 1 if the candidate edge pair straddles found position, else 0.")]
	[Serializable]
	[CogDocRemarks("<include file='CognexCaliper.merged.xml' path='//interface[@name=\x22ICogCaliperScorer\x22]/CONTENT' />")]
	public partial class CogCaliperScorerStraddle : CogObjectBase, IDaltaVanInternal, IDisposable, ICogCaliperScorer, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
	{
		/// <summary>
		/// Deserialization path. GetComInstance supplies a newly created native object, which is
		/// passed to Module1.lc together with the info and context.
		/// </summary>
		private unsafe CogCaliperScorerStraddle(SerializationInfo info, StreamingContext context)
		{
			global::Module1.lc((global::IUnknown*)GetComInstance(), info, context);
			// Keeps the wrapper alive past the native call, so finalization cannot release the
			// object underneath it.
			GC.KeepAlive(this);
		}
		/// <summary>
		/// The only public Changed flag for this scorer; a handler tests it with a bitwise AND
		/// against the event's flags.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]
		public const long SfEnabled = 1L;
		private const long Sf0 = 2L;
		/// <summary>
		/// Storage for the Changed event's handlers. The add and remove accessors replace the whole
		/// delegate under an instance lock.
		/// </summary>
		private CogChangedEventHandler __event;
		[CogDocNone()]
		protected static ICogComanagedCreator Creator;
		/// <summary>
		/// Raw native pointer, excluded from serialization. It is null until GetComInstance or
		/// SetImpl assigns it.
		/// </summary>
		[CogDocNone()]
		[NonSerialized()]
		protected unsafe global::ICogCaliperScorerStraddle_Disp* __com;
		[CogDocNone()]
		protected bool __disposed;
		/// <exclude></exclude>
		[CogDocNone()]
		protected static ccComFactory __factory;
		/// <summary>
		/// Throws if disposed; otherwise creates and attaches a native object on first call and
		/// returns the cached pointer afterwards.
		/// </summary>
		[CogDocNone()]
		internal virtual unsafe global::ICogCaliperScorerStraddle_Disp* GetComInstance()
		{
			if (__disposed)
			{
				throw new ObjectDisposedException("CogCaliperScorerStraddle");
			}
			if (__com == null)
			{
				this.attachCom((global::ICogCaliperScorerStraddle_Disp*)__factory.CreateInstance());
			}
			return this.__com;
		}

		/// <summary>
		/// Attaches a caller-supplied native pointer via SetImpl, so GetComInstance returns it and
		/// never calls __factory for this instance.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogCaliperScorerStraddle(IntPtr impl)
		{
			this.SetImpl(impl);
		}
		/// <summary>
		/// Creates no native object; that waits for the first call to GetComInstance.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class.")]
		public CogCaliperScorerStraddle()
		{
		}
		/// <summary>
		/// Gives IDaltaVanInternal users the native pointer, creating the object on first request.
		/// </summary>
		[CogDocNone()]
		unsafe IntPtr IDaltaVanInternal.GetImpl()
		{
			IntPtr result;
			result = (IntPtr)this.GetComInstance();
			return result;
		}

		[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void __Dispose()
		{
			this.ReleaseResources();
		}
		#region implementation of ISerializable
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
		/// <summary>
		/// Creates the native object if needed, passes it with info and context to Module1.lb, and
		/// marks the object unchanged for persistence saves.
		/// </summary>
		protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			global::Module1.lb((global::IUnknown*)GetComInstance(), info, context);
			// Only the Persistence bit of the streaming state counts as a save that clears
			// HasChanged.
			if ((context.State & StreamingContextStates.Persistence) != 0)
			{
				((ICogHasChanged)this).HasChanged = false;
			}
			GC.KeepAlive(this);
		}
		#endregion
		#region implementation of ICloneable
		object ICloneable.Clone()
		{
			return this.Clone();
		}
		[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual object Clone()
		{
			// Passes this instance to a same-type constructor to produce the copy.
			return new CogCaliperScorerStraddle(this);
		}
		#endregion
		#region implementation of ICogChangedEvent
		private static StateFlagsCollection _stateFlags;
		/// <summary>
		/// The lock is on the type, so the shared StateFlagsCollection is built once even when
		/// several threads call at the same time.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			if (_stateFlags==null)               _stateFlags=new StateFlagsCollection(typeof(CogCaliperScorerStraddle));
			return _stateFlags;
		}
		StateFlagsCollection ICogChangedEvent.StateFlags
		{
			get
			{
				return CogCaliperScorerStraddle.getStateFlags();
			}
		}
		[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event CogChangedEventHandler Changed
		{
			// Per-instance locking keeps simultaneous Combine and Remove calls from losing a
			// handler.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				__event = (CogChangedEventHandler)Delegate.Combine(__event, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				__event = (CogChangedEventHandler)Delegate.Remove(__event, value);
			}
		}
		[SpecialName()]
		protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
		{
			// The local snapshot keeps the invocation valid if another thread removes the last
			// handler after the null check.
			CogChangedEventHandler eh = __event;
			if (eh != null)
				eh(value0, value1);
		}
		private static long forceInit;
		#endregion
		#region implementation of IDisposable
		/// <summary>
		/// Both paths call ReleaseResources: explicit disposal through __Dispose, finalization
		/// directly.
		/// </summary>
		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose([MarshalAsAttribute(UnmanagedType.U1)] bool explicitDisposing)
		{
			if (explicitDisposing)
			{
				__Dispose();
			}
			else
			{
				this.ReleaseResources();
			}
		}
		/// <exclude></exclude>
		~CogCaliperScorerStraddle()
		{
			this.Dispose(false);
		}
		public sealed override void Dispose()
		{
			this.Dispose(true);
			// Stops the finalizer from repeating ReleaseResources after an explicit Dispose.
			GC.SuppressFinalize(this);
		}
		#endregion
		/// <exclude></exclude>
		[CogDocNone()]
		protected class CreatorClass : ICogComanagedCreator
		{
			/// <summary>
			/// Wraps an existing native pointer in a new managed object and returns a normal
			/// GCHandle to it as an IntPtr; the wrapper stays alive until that handle is freed.
			/// </summary>
			public virtual IntPtr CreateInstance(IntPtr impl)
			{
				IntPtr result;
				result = (IntPtr)GCHandle.Alloc(new CogCaliperScorerStraddle(impl));
				return result;
			}
		}
	}
}

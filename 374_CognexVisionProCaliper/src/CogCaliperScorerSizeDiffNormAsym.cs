/*
 * Wraps a native caliper scorer, reached through the __com pointer, in a managed class that can be
 * serialized, cloned, disposed and watched for changes. The native object is made on demand:
 * GetComInstance creates it through __factory the first time a member needs it, unless the IntPtr
 * constructor has already adopted one. Serialization, deserialization and GetImpl all go through
 * GetComInstance, so each throws ObjectDisposedException once __disposed is set. Changed handlers
 * are stored in __event and invoked by raise_Changed, and the Sf constants name which state may
 * have changed.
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
	[CogDocSummary("Scoring function which uses the normalized size of an edge pair with a two sided mapping.")]
	[Serializable]
	[CogDocRemarks("<include file='CognexCaliper.merged.xml' path='//coclass[@name=\x22CogCaliperScorerSizeDiffNormAsym\x22]/CONTENT' />")]
	public partial class CogCaliperScorerSizeDiffNormAsym : CogObjectBase, IDaltaVanInternal, IDisposable, ICogCaliperScorer, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
	{
		/// <summary>
		/// Runs during deserialization. GetComInstance first creates a fresh native object, and
		/// that object, the info and the context are then handed to Module1.lc.
		/// </summary>
		private unsafe CogCaliperScorerSizeDiffNormAsym(SerializationInfo info, StreamingContext context)
		{
			global::Module1.lc((global::IUnknown*)GetComInstance(), info, context);
			// Keeps this wrapper reachable until the native call has returned, so the finalizer
			// cannot run ReleaseResources while the pointer is still in use.
			GC.KeepAlive(this);
		}
		/// <summary>
		/// Changed flags are bits that can be combined: an event whose flags value is 3 has both
		/// SfEnabled (1) and SfGetXYParameters (2) set.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]
		public const long SfEnabled = 1L;
		private const long Sf0 = 2L;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetXYParameters may have changed.")]
		public const long SfGetXYParameters = 2L;
		/// <summary>
		/// Delegate list for Changed; it is swapped whole by the synchronized add and remove
		/// accessors, never edited in place.
		/// </summary>
		private CogChangedEventHandler __event;
		[CogDocNone()]
		protected static ICogComanagedCreator Creator;
		/// <summary>
		/// Native object pointer; it stays null until GetComInstance or SetImpl fills it, and it is
		/// not serialized with the managed fields.
		/// </summary>
		[CogDocNone()]
		[NonSerialized()]
		protected unsafe global::ICogCaliperScorerSizeDiffNormAsym_Disp* __com;
		[CogDocNone()]
		protected bool __disposed;
		/// <exclude></exclude>
		[CogDocNone()]
		protected static ccComFactory __factory;
		/// <summary>
		/// Lazily creates the native object on first use, so the parameterless constructor
		/// allocates nothing native. The disposed check comes first, so no new object is created
		/// after disposal.
		/// </summary>
		[CogDocNone()]
		internal virtual unsafe global::ICogCaliperScorerSizeDiffNormAsym_Disp* GetComInstance()
		{
			if (__disposed)
			{
				throw new ObjectDisposedException("CogCaliperScorerSizeDiffNormAsym");
			}
			if (__com == null)
			{
				this.attachCom((global::ICogCaliperScorerSizeDiffNormAsym_Disp*)__factory.CreateInstance());
			}
			return this.__com;
		}

		/// <summary>
		/// Adopts an existing native pointer through SetImpl instead of asking __factory for a new
		/// one; CreatorClass uses this path.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogCaliperScorerSizeDiffNormAsym(IntPtr impl)
		{
			this.SetImpl(impl);
		}
		[CogDocSummary("Constructs a new instance of this class.")]
		public CogCaliperScorerSizeDiffNormAsym()
		{
		}
		/// <summary>
		/// Exposes the raw native pointer as an IntPtr. Because it calls GetComInstance, asking for
		/// the pointer is enough to create the native object.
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
		/// Passes the native object, the info and the context to Module1.lb. The native object is
		/// created first if it does not exist yet.
		/// </summary>
		protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			global::Module1.lb((global::IUnknown*)GetComInstance(), info, context);
			// When the context includes Persistence, the object counts as saved, so HasChanged is
			// cleared. Clone or remoting contexts without that bit leave HasChanged unchanged.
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
			// Passes this instance to a constructor that takes the same type, rather than copying
			// it member by member.
			return new CogCaliperScorerSizeDiffNormAsym(this);
		}
		#endregion
		#region implementation of ICogChangedEvent
		private static StateFlagsCollection _stateFlags;
		/// <summary>
		/// Synchronized on a static method, so callers lock on the type and only one
		/// StateFlagsCollection is built and shared by every instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			if (_stateFlags==null)               _stateFlags=new StateFlagsCollection(typeof(CogCaliperScorerSizeDiffNormAsym));
			return _stateFlags;
		}
		StateFlagsCollection ICogChangedEvent.StateFlags
		{
			get
			{
				return CogCaliperScorerSizeDiffNormAsym.getStateFlags();
			}
		}
		[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event CogChangedEventHandler Changed
		{
			// Each accessor locks on this instance, so concurrent subscribers cannot overwrite
			// each other's Delegate.Combine result.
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
			// Copies the field to a local first, so a handler removed on another thread after the
			// null check cannot turn the call into a null dereference.
			CogChangedEventHandler eh = __event;
			if (eh != null)
				eh(value0, value1);
		}
		private static long forceInit;
		#endregion
		#region implementation of IDisposable
		/// <summary>
		/// Both branches end in ReleaseResources. Only the explicit path, taken from Dispose(),
		/// goes through __Dispose; the finalizer passes false.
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
		~CogCaliperScorerSizeDiffNormAsym()
		{
			this.Dispose(false);
		}
		public sealed override void Dispose()
		{
			this.Dispose(true);
			// Suppressing the finalizer after an explicit Dispose stops ReleaseResources from
			// running a second time on the finalizer thread.
			GC.SuppressFinalize(this);
		}
		#endregion
		/// <exclude></exclude>
		[CogDocNone()]
		protected class CreatorClass : ICogComanagedCreator
		{
			/// <summary>
			/// Wraps a native pointer in a new managed wrapper and returns it as a normal GCHandle.
			/// That handle keeps the wrapper alive until whoever receives the IntPtr frees it.
			/// </summary>
			public virtual IntPtr CreateInstance(IntPtr impl)
			{
				IntPtr result;
				result = (IntPtr)GCHandle.Alloc(new CogCaliperScorerSizeDiffNormAsym(impl));
				return result;
			}
		}
	}
}

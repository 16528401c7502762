/*
 * Gives the normalized-size caliper scorer a managed face over a native object held in __com.
 * GetComInstance is the single gateway to that object: it refuses once disposed and otherwise
 * creates it through __factory when none has been attached. Serialization writes through
 * Module1.lb and reads back through Module1.lc, and both use that gateway. Subscribers to Changed
 * are held in __event, and disposal, whether explicit or from the finalizer, ends in
 * ReleaseResources.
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
	[CogDocSummary("Scoring function which uses the normalized size of an edge pair.")]
	[Serializable]
	[CogDocRemarks("<include file='CognexCaliper.merged.xml' path='//coclass[@name=\x22CogCaliperScorerSizeNorm\x22]/CONTENT' />")]
	public partial class CogCaliperScorerSizeNorm : CogObjectBase, IDaltaVanInternal, IDisposable, ICogCaliperScorer, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
	{
		/// <summary>
		/// Deserialization constructor. It has no native object yet, so GetComInstance makes one,
		/// and then Module1.lc receives it with the stored info and context.
		/// </summary>
		private unsafe CogCaliperScorerSizeNorm(SerializationInfo info, StreamingContext context)
		{
			global::Module1.lc((global::IUnknown*)GetComInstance(), info, context);
			// Prevents the wrapper from being collected, and its finalizer from releasing the
			// native object, before the call above completes.
			GC.KeepAlive(this);
		}
		/// <summary>
		/// Bit 1 of the Changed flags; it is ORed with SfGetXYParameters (2) when both may change,
		/// giving 3.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]
		public const long SfEnabled = 1L;
		private const long Sf0 = 2L;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetXYParameters may have changed.")]
		public const long SfGetXYParameters = 2L;
		/// <summary>
		/// Handler list behind the Changed event. It is replaced as a whole under a lock on each
		/// add or remove.
		/// </summary>
		private CogChangedEventHandler __event;
		[CogDocNone()]
		protected static ICogComanagedCreator Creator;
		/// <summary>
		/// Null until the native object is created or adopted, and marked NonSerialized because a
		/// raw pointer has no meaning in another process.
		/// </summary>
		[CogDocNone()]
		[NonSerialized()]
		protected unsafe global::ICogCaliperScorerSizeNorm_Disp* __com;
		[CogDocNone()]
		protected bool __disposed;
		/// <exclude></exclude>
		[CogDocNone()]
		protected static ccComFactory __factory;
		/// <summary>
		/// Checks disposal before creating anything, then attaches a factory-made object only if
		/// __com is still null. Later calls return the same pointer.
		/// </summary>
		[CogDocNone()]
		internal virtual unsafe global::ICogCaliperScorerSizeNorm_Disp* GetComInstance()
		{
			if (__disposed)
			{
				throw new ObjectDisposedException("CogCaliperScorerSizeNorm");
			}
			if (__com == null)
			{
				this.attachCom((global::ICogCaliperScorerSizeNorm_Disp*)__factory.CreateInstance());
			}
			return this.__com;
		}

		/// <summary>
		/// Used when a native object already exists; SetImpl attaches it, so __factory is never
		/// consulted for this instance.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogCaliperScorerSizeNorm(IntPtr impl)
		{
			this.SetImpl(impl);
		}
		/// <summary>
		/// Allocates nothing native here; the first member that needs the object triggers creation.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class.")]
		public CogCaliperScorerSizeNorm()
		{
		}
		/// <summary>
		/// Returns the native pointer for IDaltaVanInternal callers, creating the object if none
		/// exists yet.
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
		/// Module1.lb receives the native object with the serialization info and context; when
		/// saving for persistence, the changed state is then reset.
		/// </summary>
		protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			global::Module1.lb((global::IUnknown*)GetComInstance(), info, context);
			// Only contexts carrying the Persistence bit clear HasChanged. A context with, for
			// example, just the Clone bit leaves it as it was.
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
			// Builds the copy by passing this instance to a constructor of the same type.
			return new CogCaliperScorerSizeNorm(this);
		}
		#endregion
		#region implementation of ICogChangedEvent
		private static StateFlagsCollection _stateFlags;
		/// <summary>
		/// The static Synchronized attribute locks on the type, so two threads cannot both see null
		/// and each build a collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			if (_stateFlags==null)               _stateFlags=new StateFlagsCollection(typeof(CogCaliperScorerSizeNorm));
			return _stateFlags;
		}
		StateFlagsCollection ICogChangedEvent.StateFlags
		{
			get
			{
				return CogCaliperScorerSizeNorm.getStateFlags();
			}
		}
		[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event CogChangedEventHandler Changed
		{
			// Add and remove lock on the instance, so subscription changes made at the same time
			// are applied one after another.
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
			// Works from a snapshot of the handler list, so a concurrent unsubscribe cannot null
			// the field between the check and the call.
			CogChangedEventHandler eh = __event;
			if (eh != null)
				eh(value0, value1);
		}
		private static long forceInit;
		#endregion
		#region implementation of IDisposable
		/// <summary>
		/// Both arguments lead to ReleaseResources: true comes from Dispose() via __Dispose, false
		/// from the finalizer.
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
		~CogCaliperScorerSizeNorm()
		{
			this.Dispose(false);
		}
		public sealed override void Dispose()
		{
			this.Dispose(true);
			// Once resources are released explicitly, the finalizer is skipped so the release does
			// not happen twice.
			GC.SuppressFinalize(this);
		}
		#endregion
		/// <exclude></exclude>
		[CogDocNone()]
		protected class CreatorClass : ICogComanagedCreator
		{
			/// <summary>
			/// Creates a managed wrapper around an existing native pointer and hands back a
			/// GCHandle as IntPtr, which keeps the wrapper alive until that handle is freed.
			/// </summary>
			public virtual IntPtr CreateInstance(IntPtr impl)
			{
				IntPtr result;
				result = (IntPtr)GCHandle.Alloc(new CogCaliperScorerSizeNorm(impl));
				return result;
			}
		}
	}
}

/*
 * Wraps a native COM transform object in a managed class whose native pointer is created lazily by
 * GetComPointer through the static factory the first time any member needs it. Serialization, the
 * IDaltaVanInternal.GetImpl handle and cloning all go through that accessor, so a disposed
 * instance throws instead of reaching native code. Reading a serialized instance passes the fresh
 * pointer with its SerializationInfo to Module1.bdq, and writing passes it to Module1.bdp,
 * clearing HasChanged when the stream is for persistence. Changed subscribers live in one delegate
 * field behind synchronized add and remove, and a per-type StateFlagsCollection is built once on
 * demand.
 */
#pragma warning disable 1591

namespace Cognex.VisionPro
{
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogTransform2DCameraCalibration\"]/CONTENT' />")]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("A CogTransform2DCameraCalibration transform is a nonlinear transform.")]
	public partial class CogTransform2DCameraCalibration : global::Cognex.VisionPro.Implementation.CogObjectBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable, global::Cognex.VisionPro.ICogTransform2D, global::System.ICloneable, global::System.Runtime.Serialization.ISerializable, global::Cognex.VisionPro.Implementation.ICogHasChanged, global::Cognex.VisionPro.ICogChangedEvent
	{
		#region Constructors and related members

		/// <summary>
		/// Static, so one factory serves every instance of this class; GetComPointer asks it for a
		/// new native object whenever __com is still null.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory = null;

		/// <summary>
		/// Marked NonSerialized because a raw native address means nothing in another process; a
		/// deserialized instance gets a new pointer from GetComPointer in the serialization
		/// constructor.
		/// </summary>
		[global::System.NonSerialized]
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		unsafe protected global::ICogTransform2DCameraCalibration_Disp* __com = null;

		/// <summary>
		/// Checked first by GetComPointer, so once true no call can quietly create a new native
		/// object.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected bool __disposed = false;

		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

		/// <summary>
		/// The disposed check comes before the null check, so a disposed instance throws
		/// ObjectDisposedException rather than allocating again; otherwise it returns whatever
		/// __com holds after attachCom.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		unsafe internal virtual global::ICogTransform2DCameraCalibration_Disp* GetComPointer() {
			if (__disposed) throw new global::System.ObjectDisposedException("CogTransform2DCameraCalibration");
			if (__com == null) {
				attachCom((global::ICogTransform2DCameraCalibration_Disp*)__factory.CreateInstance());
			}
			return __com;
		}

		/// <summary>
		/// Called by the formatter under the ISerializable pattern: GetComPointer creates an empty
		/// native object, then Module1.bdq receives it with info and context, and KeepAlive keeps
		/// this instance reachable until that native call has returned.
		/// </summary>
		unsafe private CogTransform2DCameraCalibration(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::Module1.bdq((global::IUnknown*)GetComPointer(), info, context);
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Creates no native object here; that waits for the first GetComPointer call.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
		public CogTransform2DCameraCalibration()
		{
		}

		/// <summary>
		/// Takes an existing native pointer through SetImpl instead of creating one through the
		/// factory.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
		public CogTransform2DCameraCalibration(System.IntPtr impl)
		{
			this.SetImpl(impl);
		}

		/// <summary>
		/// Returns the native pointer as an IntPtr, creating the native object first if none exists
		/// yet and throwing after disposal.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		unsafe System.IntPtr global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() {
			return new global::System.IntPtr(GetComPointer());
		}
		#endregion Constructors and related members

		#region Disposal
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void __Dispose()
		{
			ReleaseCom();
		}

		/// <summary>
		/// Explicit ISerializable entry point that forwards to the protected virtual overload so
		/// derived classes can extend what is written.
		/// </summary>
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			GetObjectData(info, context);
		}

		/// <summary>
		/// Module1.bdp gets the native pointer with info and context; the flag test means a State
		/// that includes Persistence, such as Persistence combined with File, clears HasChanged,
		/// while a Clone or Remoting context leaves it as it was.
		/// </summary>
		unsafe protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::Module1.bdp((global::IUnknown*)GetComPointer(), info, context);
			if ((context.State & global::System.Runtime.Serialization.StreamingContextStates.Persistence) != 0)
				((global::Cognex.VisionPro.Implementation.ICogHasChanged)this).HasChanged = false;
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Forwards to the protected virtual Clone so an override in a derived class is the one
		/// that runs.
		/// </summary>
		object global::System.ICloneable.Clone()
		{
			return this.Clone();
		}

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual object Clone()
		{
			// Builds the copy with the constructor that takes an instance of this class.
			return new CogTransform2DCameraCalibration(this);
		}
		#endregion Disposal

		#region Property Change Notification members

		/// <summary>
		/// Synchronized on a static method locks on the type, so two threads cannot both build the
		/// collection; the first call creates it and every later call returns that same object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			if (_stateFlags == null) {
				_stateFlags = new StateFlagsCollection(typeof(CogTransform2DCameraCalibration));
			}
			return _stateFlags;
		}
		#pragma warning disable

		/// <summary>
		/// Evaluates to 1, bit 0 of the flag word.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Linear may have changed.")]
		public const long SfLinear = 1 << 0;

		/// <summary>
		/// Evaluates to 2, the bit just above SfLinear.
		/// </summary>
		const long Sf0 = 1 << 1;

		#pragma warning restore

		static StateFlagsCollection _stateFlags;

		/// <summary>
		/// Every instance returns the same static collection from getStateFlags.
		/// </summary>
		StateFlagsCollection Cognex.VisionPro.ICogChangedEvent.StateFlags
		{
			get { return CogTransform2DCameraCalibration.getStateFlags(); }
		}

		static long forceInit;

		/// <summary>
		/// add and remove lock on the instance, and Delegate.Combine and Delegate.Remove each
		/// produce a new delegate, so a snapshot taken by raise_Changed is never altered under it.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event Cognex.VisionPro.CogChangedEventHandler Changed
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				changedHandler = (global::Cognex.VisionPro.CogChangedEventHandler)global::System.Delegate.Combine(changedHandler, value);
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				changedHandler = (global::Cognex.VisionPro.CogChangedEventHandler)global::System.Delegate.Remove(changedHandler, value);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		protected virtual void raise_Changed(object value0, global::Cognex.VisionPro.CogChangedEventArgs value1)
		{
			// Copying the field into a local before the null test keeps a concurrent remove from
			// nulling it between the test and the call.
			global::Cognex.VisionPro.CogChangedEventHandler event_Body = this.changedHandler;
			if (event_Body != null)
				event_Body(value0, value1);
		}
		#endregion Property Change Notification members

		/// <summary>
		/// Wraps a native pointer in a new managed instance and returns a normal GCHandle to it as
		/// an IntPtr; that handle keeps the instance alive until someone frees it through
		/// GCHandle.FromIntPtr.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected class CreatorClass : global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator {
			public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl)
			{
				return global::System.Runtime.InteropServices.GCHandle.ToIntPtr(global::System.Runtime.InteropServices.GCHandle.Alloc(
				new global::Cognex.VisionPro.CogTransform2DCameraCalibration(impl)));
			}
		}

		/// <summary>
		/// Null while there are no subscribers, which raise_Changed tests for.
		/// </summary>
		private global::Cognex.VisionPro.CogChangedEventHandler changedHandler;

		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// Both branches end in ReleaseCom; only the disposing path goes through __Dispose.
			if (disposing) {
				__Dispose();
			} else {
				ReleaseCom();
			}
		}

		#region IDisposable.Dispose
		public sealed override void Dispose() {
			// SuppressFinalize follows Dispose(true) so the runtime does not finalize an object
			// whose native pointer is already released.
			Dispose(true);
			global::System.GC.SuppressFinalize(this);
		}
		#endregion IDisposable.Dispose
	}
}
#pragma warning restore 1591

/*
 * Wraps a native run status COM object using the same lazy pointer pattern: GetComPointer creates
 * the native object from the static factory on first use and throws once disposed. Serialization
 * passes that pointer to Module1.bdq on read and Module1.bdp on write, without touching any change
 * flag. Equality compares Result, Message, ProcessingTime, TotalTime and Exception with any
 * ICogRunStatus, hashing uses only ProcessingTime, and ToString prints Result as a
 * CogToolResultConstants name. Native events reaching OnEvent are ignored.
 */
#pragma warning disable 1591

namespace Cognex.VisionPro.Implementation.Internal
{
	[global::System.Serializable]
	public partial class CogRunStatusInternal : global::Cognex.VisionPro.Implementation.CogObjectBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable, global::System.ICloneable, global::System.Runtime.Serialization.ISerializable, global::Cognex.VisionPro.ICogRunStatus
	{
		#region Constructors and related members

		/// <summary>
		/// Static factory shared by all instances, used only while __com is null.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory = null;

		/// <summary>
		/// NonSerialized because the native address is meaningless after deserialization; the
		/// serialization constructor gets a new one.
		/// </summary>
		[global::System.NonSerialized]
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		unsafe protected global::ICogRunStatus_Disp* __com = null;

		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected bool __disposed = false;

		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

		/// <summary>
		/// The disposed check precedes lazy creation, so a disposed status throws
		/// ObjectDisposedException instead of allocating a new native object.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		unsafe internal virtual global::ICogRunStatus_Disp* GetComPointer() {
			if (__disposed) throw new global::System.ObjectDisposedException("CogRunStatusInternal");
			if (__com == null) {
				attachCom((global::ICogRunStatus_Disp*)__factory.CreateInstance());
			}
			return __com;
		}

		/// <summary>
		/// The formatter's constructor: a fresh native object is created and handed with info and
		/// context to Module1.bdq, and GC.KeepAlive holds this instance until that call returns.
		/// </summary>
		unsafe private CogRunStatusInternal(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::Module1.bdq((global::IUnknown*)GetComPointer(), info, context);
			global::System.GC.KeepAlive(this);
		}

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
		public CogRunStatusInternal()
		{
		}

		/// <summary>
		/// Wraps the given native pointer through SetImpl instead of creating one.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
		public CogRunStatusInternal(System.IntPtr impl)
		{
			this.SetImpl(impl);
		}

		/// <summary>
		/// Returns the native pointer as an IntPtr, creating it if needed.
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

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			GetObjectData(info, context);
		}

		/// <summary>
		/// Unlike the transform wrappers, writing does not reset any HasChanged state, whatever the
		/// context.
		/// </summary>
		unsafe protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::Module1.bdp((global::IUnknown*)GetComPointer(), info, context);
			global::System.GC.KeepAlive(this);
		}

		object global::System.ICloneable.Clone()
		{
			return this.Clone();
		}

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual object Clone()
		{
			// The copy is built by the constructor taking an instance of this class.
			return new CogRunStatusInternal(this);
		}
		#endregion Disposal

		private bool mDoneException = false;

		private global::System.Exception mException = null;

		/// <summary>
		/// Boxes a new managed wrapper for impl in a normal GCHandle and returns it as an IntPtr;
		/// the wrapper lives until the handle is freed.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected class CreatorClass : global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator {
			public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl)
			{
				return global::System.Runtime.InteropServices.GCHandle.ToIntPtr(global::System.Runtime.InteropServices.GCHandle.Alloc(
				new global::Cognex.VisionPro.Implementation.Internal.CogRunStatusInternal(impl)));
			}
		}

		/// <summary>
		/// Empty body: every native event delivered here is dropped.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		void global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.OnEvent(
		global::System.IntPtr pviid,
		int dispID,
		int numArgs,
		global::System.IntPtr pvArgs)
		{ }

		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public override bool Equals(object obj)
		{
			// Anything that is not an ICogRunStatus, including null, compares unequal.
			global::Cognex.VisionPro.ICogRunStatus other = obj as global::Cognex.VisionPro.ICogRunStatus;
			if (other == null)
				return false;

			// string.Equals and object.Equals treat two nulls as equal, so two statuses with no
			// Message and no Exception can still match; an empty Message and a null one do not.
			return
			this.Result == other.Result &&
			string.Equals(this.Message, other.Message) &&
			this.ProcessingTime == other.ProcessingTime &&
			this.TotalTime == other.TotalTime &&
			object.Equals(this.Exception, other.Exception);
		}

		/// <summary>
		/// Only ProcessingTime feeds the hash; since equal statuses must have equal ProcessingTime,
		/// the hash stays consistent with Equals, and statuses differing only in other fields share
		/// a bucket.
		/// </summary>
		public override int GetHashCode()
		{
			return ProcessingTime.GetHashCode();
		}

		public override string ToString()
		{
			// With Message "timeout" the text is the enum name followed by ": timeout"; an empty
			// Message is not null, so it still yields the name plus ": ", and a Result with no
			// named enum member prints as its number.
			if (Message != null) {
				return ((global::Cognex.VisionPro.CogToolResultConstants)Result).ToString() + ": " + Message;
			} else {
				return ((global::Cognex.VisionPro.CogToolResultConstants)Result).ToString();
			}
		}

		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// Either way ReleaseCom runs; disposing true goes through __Dispose first.
			if (disposing) {
				__Dispose();
			} else {
				ReleaseCom();
			}
		}

		#region IDisposable.Dispose
		public sealed override void Dispose() {
			// SuppressFinalize comes after the native release so the object is not finalized
			// again.
			Dispose(true);
			global::System.GC.SuppressFinalize(this);
		}
		#endregion IDisposable.Dispose
	}
}
#pragma warning restore 1591

namespace Cognex.VisionPro.ImageProcessing {
	#pragma warning disable 1591

	using System;
	using System.Runtime.Serialization;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;
	using Cognex.VisionPro.ImageProcessing;


	/// <include file='CognexImageProcessing.merged.xml' path='//interface[@name="ICogIPTwoImageAdd"]/CONTENT' />
	[Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexImageProcessing.merged.xml' path='//interface[@name=""ICogIPTwoImageAdd""]/CONTENT' />")]
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Class that adds two images and produces a new image.")]
	[System.Serializable]
	public partial class CogIPTwoImageAdd: Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent {

		/// <summary>
		/// Shared by every instance; GetComPointer uses it to create the native object the first
		/// time one is needed.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
		/// <summary>
		/// Marked non-serialized because the pointer cannot cross processes. The native state
		/// travels through SaveComObject and LoadComObject instead.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		[System.NonSerialized]
		protected unsafe ICogIPTwoImageAdd_Disp* ComPointer;
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected bool __disposed;

		/// <summary>
		/// Creates the native object lazily on first use. After disposal this throws instead of
		/// creating a new one.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		internal virtual unsafe ICogIPTwoImageAdd_Disp* GetComPointer() {
			if (__disposed) {
				throw new System.ObjectDisposedException("CogIPTwoImageAdd");
			}
			if (ComPointer == null) {
				attachCom((ICogIPTwoImageAdd_Disp*) __factory.CreateInstance());
			}
			return ComPointer;
		}

		/// <summary>
		/// Restores the native object from the stream. There is no base state to read and no
		/// cleanup if the load throws, unlike the tool classes.
		/// </summary>
		private unsafe CogIPTwoImageAdd(SerializationInfo info, StreamingContext context) {
			Module1.LoadComObject(((IUnknown*) GetComPointer()), info, context);
			// Keeps this instance reachable until LoadComObject has returned.
			GC.KeepAlive(this);
		}

		/// <summary>Constructs a new instance of this class.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
		public CogIPTwoImageAdd() {
		}

		/// <summary>Constructs a new instance of this class using com pointer.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
		public CogIPTwoImageAdd(IntPtr impl) {
			SetImpl(impl);
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() {
			IntPtr __ret = new System.IntPtr(GetComPointer());
			return __ret;
		}

		/// <summary>Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void DisposeManaged() {
			ReleaseNative();
		}
		/// <summary>
		/// ISerializable is implemented explicitly so the public entry goes through the virtual
		/// method, which derived classes can override.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
			GetObjectData(info, context);
		}

		protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context) {
			Module1.SaveComObject(((IUnknown*) GetComPointer()), info, context);
			// Only a save for persistence clears HasChanged. A save for cloning or remoting leaves
			// the changed state as it was.
			if ((context.State & StreamingContextStates.Persistence) != 0) {
				((ICogHasChanged) (this)).HasChanged = false;
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Explicit ICloneable entry; derived classes change behavior by overriding the protected
		/// virtual Clone.
		/// </summary>
		unsafe object ICloneable.Clone() {
			return Clone();
		}

		/// <summary>Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual object Clone() {
			return new CogIPTwoImageAdd(this);
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected class CreatorClass:Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator {

			public virtual IntPtr CreateInstance(IntPtr impl) {
				// The GCHandle keeps the wrapper alive while native code holds only the IntPtr.
				// Whoever receives it has to free the handle, or the wrapper leaks.
				return (System.IntPtr) GCHandle.Alloc(new CogIPTwoImageAdd(impl));
			}
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

		/// <summary>
		/// true runs the managed path and false the finalizer path. Both paths release the native
		/// object.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				DisposeManaged();
			} else {
				ReleaseNative();
			}
		}
		/// <summary>
		/// Sealed, so every caller goes through Dispose(true). SuppressFinalize then stops the
		/// finalizer from releasing the native object a second time.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private static Cognex.VisionPro.Implementation.Internal.StateFlagsCollection _stateFlags;

		/// <summary>
		/// Synchronized, so concurrent first callers build only one shared StateFlagsCollection.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags() {
			if (_stateFlags == null) {
				_stateFlags = new StateFlagsCollection(typeof(CogIPTwoImageAdd));
			}
			return _stateFlags;
		}
		StateFlagsCollection ICogChangedEvent.StateFlags { get { return getStateFlags(); } }
		/// <summary>
		/// The flags here start at 1 because this class has no tool base flags below them. Each
		/// flag is its own bit, so several can be combined with OR: for example,
		/// SfRegionModeA|SfOverflowMode = 513.
		/// </summary>
		private const long Sf0 = 1L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by RegionModeA may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RegionModeA may have changed.")]
		public const long SfRegionModeA = 1L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by RegionModeB may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RegionModeB may have changed.")]
		public const long SfRegionModeB = 2L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by ImageAlignmentEnabled may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ImageAlignmentEnabled may have changed.")]
		public const long SfImageAlignmentEnabled = 4L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by ImageAAlignmentX may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ImageAAlignmentX may have changed.")]
		public const long SfImageAAlignmentX = 8L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by ImageAAlignmentY may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ImageAAlignmentY may have changed.")]
		public const long SfImageAAlignmentY = 16L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by ImageBAlignmentX may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ImageBAlignmentX may have changed.")]
		public const long SfImageBAlignmentX = 32L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by ImageBAlignmentY may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ImageBAlignmentY may have changed.")]
		public const long SfImageBAlignmentY = 64L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by SpaceTreeMode may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SpaceTreeMode may have changed.")]
		public const long SfSpaceTreeMode = 128L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by MergedSpaceTreeName may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by MergedSpaceTreeName may have changed.")]
		public const long SfMergedSpaceTreeName = 256L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by OverflowMode may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by OverflowMode may have changed.")]
		public const long SfOverflowMode = 512L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImageFormat may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImageFormat may have changed.")]
		public const long SfOutputImageFormat = 1024L;
		private static long forceInit;
		/// <summary>
		/// The Changed event is stored in this field; raise_Changed reads it.
		/// </summary>
		private CogChangedEventHandler changedHandler;
		/// <summary>Occurs when one or more parts of the object's state may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event CogChangedEventHandler Changed {
			// Add and remove lock on this instance, so concurrent subscriptions cannot lose each
			// other's changes.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				changedHandler = ((CogChangedEventHandler) (System.Delegate.Combine(changedHandler, value)));
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				changedHandler = ((CogChangedEventHandler) (System.Delegate.Remove(changedHandler, value)));
			}
		}

		[SpecialName]
		protected virtual void raise_Changed(object value0, CogChangedEventArgs value1) {
			// Copied to a local first, so a handler removed on another thread after the null check
			// cannot cause a null call.
			CogChangedEventHandler handler = changedHandler;
			if (handler != null) {
				handler(value0, value1);
			}
		}
	}
}

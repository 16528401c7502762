namespace Cognex.VisionPro.ImageProcessing {
	#pragma warning disable 1591

	using System;
	using System.Runtime.Serialization;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;
	using Cognex.VisionPro.ImageProcessing;


	/// <include file='CognexImageProcessing.merged.xml' path='//interface[@name="ICogIPTwoImageAddTool"]/CONTENT' />
	[Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexImageProcessing.merged.xml' path='//interface[@name=""ICogIPTwoImageAddTool""]/CONTENT' />")]
	[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(0, "OutputImage", "OutputImage")]
	[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(0, "InputImageA", "InputImageA")]
	[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(1, "InputImageB", "InputImageB")]
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Tool that adds two input images to produce a single output image.")]
	[System.ComponentModel.Editor("Cognex.VisionPro.ImageProcessing.CogIPTwoImageAddEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	[System.Serializable]
	public partial class CogIPTwoImageAddTool: Cognex.VisionPro.Implementation.CogToolBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable {

		/// <summary>
		/// Shared by every instance; GetComPointer uses it to create the native tool the first time
		/// one is needed.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
		/// <summary>
		/// Marked non-serialized because the pointer cannot cross processes. The native state is
		/// saved through SaveComObject instead.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		[System.NonSerialized]
		protected unsafe ICogIPTwoImageAddTool_Disp* ComPointer;
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected bool __disposed;

		/// <summary>
		/// Creates the native tool lazily on first use and throws once the object is disposed.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		internal virtual unsafe ICogIPTwoImageAddTool_Disp* GetComPointer() {
			if (__disposed) {
				throw new System.ObjectDisposedException("CogIPTwoImageAddTool");
			}
			if (ComPointer == null) {
				attachCom((ICogIPTwoImageAddTool_Disp*) __factory.CreateInstance());
			}
			return ComPointer;
		}

		/// <summary>
		/// The base state is restored first, then the native tool is loaded. If the load throws,
		/// the base is disposed before the exception leaves.
		/// </summary>
		private unsafe CogIPTwoImageAddTool(SerializationInfo info, StreamingContext context):base(info, context) {
			bool constructed = false;
			try {
				Module1.LoadComObject(((IUnknown*) GetComPointer()), info, context);
				// Keeps this instance reachable until the native load has returned.
				GC.KeepAlive(this);
				constructed = true;
			} finally {
				if (!constructed) {
					base.Dispose(true);
				}
			}
		}

		/// <summary>Constructs a new instance of this class.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
		public CogIPTwoImageAddTool() {
		}

		/// <summary>Constructs a new instance of this class using com pointer.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
		public CogIPTwoImageAddTool(IntPtr impl) {
			// When SetImpl throws, the base is disposed so the failed construction keeps no
			// resources.
			bool constructed = false;
			try {
				SetImpl(impl);
				constructed = true;
			} finally {
				if (!constructed) {
					base.Dispose(true);
				}
			}
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() {
			IntPtr __ret = new System.IntPtr(GetComPointer());
			return __ret;
		}

		/// <summary>
		/// The base data is written before the native state; the deserialization constructor
		/// depends on that order.
		/// </summary>
		protected override unsafe void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			Module1.SaveComObject(((IUnknown*) GetComPointer()), info, context);
			GC.KeepAlive(this);
		}

		/// <summary>Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
		protected override object Clone() {
			return new CogIPTwoImageAddTool(this);
		}

		protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable) {
			IntPtr impl_ = new System.IntPtr(GetComPointer());
			// Both records are built from the native tool.
			Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateCurrentRecord(impl_, newRecord);
			GC.KeepAlive(this);
		}

		protected override unsafe void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable) {
			IntPtr impl_ = new System.IntPtr(GetComPointer());
			Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateLastRunRecord(impl_, newRecord);
			GC.KeepAlive(this);
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected override CogToolResultConstants InternalRun(ref System.String message) {
			// The managed run step always reports Error; this class has no managed run logic.
			return CogToolResultConstants.Error;
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected class CreatorClass:Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator {

			public virtual IntPtr CreateInstance(IntPtr impl) {
				// The GCHandle keeps the wrapper alive while native code holds only the returned
				// IntPtr. Whoever receives the handle has to free it.
				return (System.IntPtr) GCHandle.Alloc(new CogIPTwoImageAddTool(impl));
			}
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

		/// <summary>Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void DisposeManaged() {
			ReleaseNative();
		}

		/// <summary>
		/// true runs the managed path and false the finalizer path. In both, the base is disposed
		/// in finally, even if the release throws.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				try {
					DisposeManaged();
				} finally {
					base.Dispose(true);
				}
			} else {
				try {
					ReleaseNative();
				} finally {
					base.Dispose(false);
				}
			}
		}
		/// <summary>
		/// Flags start at 32, above the base tool's own bits. InputImageA (256) and InputImageB
		/// (512) are separate bits, so a change to both reports 768.
		/// </summary>
		private const long Sf0 = 32L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
		public const long SfLastRunRecordEnable = 32L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
		public const long SfLastRunRecordDiagEnable = 64L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
		public const long SfCurrentRecordEnable = 128L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by InputImageA may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImageA may have changed.")]
		public const long SfInputImageA = 256L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by InputImageB may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImageB may have changed.")]
		public const long SfInputImageB = 512L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImage may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImage may have changed.")]
		public const long SfOutputImage = 1024L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.")]
		public const long SfRunParams = 2048L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by RegionA may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RegionA may have changed.")]
		public const long SfRegionA = 4096L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by RegionB may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RegionB may have changed.")]
		public const long SfRegionB = 8192L;
		/// <summary>
		/// Never read in the code shown here.
		/// </summary>
		private static long forceInit;
	}
}

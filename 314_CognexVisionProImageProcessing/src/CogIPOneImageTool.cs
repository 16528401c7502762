namespace Cognex.VisionPro.ImageProcessing {
	#pragma warning disable 1591

	using System;
	using System.Drawing;
	using System.Runtime.Serialization;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;
	using Cognex.VisionPro.ImageProcessing;


	/// <include file='CognexImageProcessing.merged.xml' path='//interface[@name="ICogIPOneImageTool"]/CONTENT' />
	[Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexImageProcessing.merged.xml' path='//interface[@name=""ICogIPOneImageTool""]/CONTENT' />")]
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Tool that operates on a single input image to produce a single output image.")]
	[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(0, "OutputImage", "OutputImage")]
	[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(0, "InputImage", "InputImage")]
	[System.ComponentModel.Editor("Cognex.VisionPro.ImageProcessing.CogIPOneImageEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	[System.Serializable]
	public partial class CogIPOneImageTool: Cognex.VisionPro.Implementation.CogToolBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable {

		/// <summary>
		/// Shared by every instance of this class; GetComPointer uses it to create the native
		/// object the first time one is needed.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
		/// <summary>
		/// Marked non-serialized because a raw native pointer means nothing in another process. The
		/// native state goes through SaveComObject and LoadComObject instead.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		[System.NonSerialized]
		protected unsafe ICogIPOneImageTool_Disp* ComPointer;
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected bool __disposed;

		/// <summary>
		/// Creates the native object on first use, so the parameterless constructor never touches
		/// native code. Once the object is disposed, this throws instead of creating a new native
		/// object.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		internal virtual unsafe ICogIPOneImageTool_Disp* GetComPointer() {
			if (__disposed) {
				throw new System.ObjectDisposedException("CogIPOneImageTool");
			}
			if (ComPointer == null) {
				// attachCom stores the pointer in ComPointer, so the next call returns the same
				// native object without creating another.
				attachCom((ICogIPOneImageTool_Disp*) __factory.CreateInstance());
			}
			return ComPointer;
		}

		/// <summary>
		/// Deserialization constructor. The base state is restored first, then the native object is
		/// created and filled from the stream.
		/// </summary>
		private unsafe CogIPOneImageTool(SerializationInfo info, StreamingContext context):base(info, context) {
			bool constructed = false;
			try {
				Module1.LoadComObject(((IUnknown*) GetComPointer()), info, context);
				// Keeps this instance reachable until the native load has returned, so a finalizer
				// cannot release the native object while it is still in use.
				GC.KeepAlive(this);
				constructed = true;
			} finally {
				// If the load threw, the base is disposed here before the exception continues, so
				// no half-built object keeps its resources.
				if (!constructed) {
					base.Dispose(true);
				}
			}
		}

		/// <summary>Constructs a new instance of this class.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
		public CogIPOneImageTool() {
		}

		/// <summary>Constructs a new instance of this class using com pointer.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
		public CogIPOneImageTool(IntPtr impl) {
			// Same guard as the deserialization constructor: when SetImpl throws, the base is
			// disposed before the exception leaves the constructor.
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
			// Hands out the raw native pointer. Because this goes through GetComPointer, it throws
			// after disposal and may create the native object.
			IntPtr __ret = new System.IntPtr(GetComPointer());
			return __ret;
		}

		/// <summary>
		/// The base data is written first, then the native state into the same SerializationInfo.
		/// The deserialization constructor reads them back in that order.
		/// </summary>
		protected override unsafe void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			Module1.SaveComObject(((IUnknown*) GetComPointer()), info, context);
			GC.KeepAlive(this);
		}

		/// <summary>Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
		protected override object Clone() {
			return new CogIPOneImageTool(this);
		}

		protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable) {
			IntPtr impl_ = new System.IntPtr(GetComPointer());
			// Records are built from the native object and not from managed fields.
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
				// The GCHandle keeps the new wrapper alive while native code holds only the
				// returned IntPtr. The handle has to be freed by whoever receives it, or the
				// wrapper is never collected.
				return (System.IntPtr) GCHandle.Alloc(new CogIPOneImageTool(impl));
			}
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

		/// <summary>
		/// disposing=true comes from Dispose() and runs the managed path. false comes from the
		/// finalizer, where only the native object is released. In both paths the base is disposed
		/// in finally, even when the release throws.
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

		/// <summary>Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void DisposeManaged() {
			ReleaseNative();
		}
		/// <summary>
		/// Sf0 equals the lowest of the flags below. The flag values start at 32, not 1.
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
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
		public const long SfInputImage = 256L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImage may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImage may have changed.")]
		public const long SfOutputImage = 512L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by Operators may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Operators may have changed.")]
		public const long SfOperators = 1024L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by RegionMode may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RegionMode may have changed.")]
		public const long SfRegionMode = 2048L;
		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by Region may have changed.</summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Region may have changed.")]
		public const long SfRegion = 4096L;
		/// <summary>
		/// Never read in the code shown here.
		/// </summary>
		private static long forceInit;
	}
}

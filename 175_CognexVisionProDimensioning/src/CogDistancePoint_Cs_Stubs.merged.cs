namespace Cognex.VisionPro.Dimensioning
{
	using System;
	using System.Runtime.Serialization;
	using System.Runtime.ExceptionServices;
	using System.Security;
	using System.Security.Permissions;
	using System.Runtime.InteropServices;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;

	// ---------------------------------------------------------------
	// Begin CogDistancePointCircleTool class definition
	// ---------------------------------------------------------------
	/// <summary>
	/// Tool that measures the distance from a point to a circle.
	/// </summary>
	[
		global::System.Serializable,
		global::System.ComponentModel.Editor("Cognex.VisionPro.Dimensioning.CogDistancePointCircleEditV2, Cognex.VisionPro.Dimensioning.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"),
		global::Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(0, "Distance", "Distance"),
		global::Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(1, "CircleX", "CircleX"),
		global::Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(2, "CircleY", "CircleY"),
		global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(0, "InputImage", "InputImage"),
		global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(1, "X", "X"),
		global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(2, "Y", "Y"),
		global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(3, "InputCircle", "InputCircle"),
		global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Tool that measures the distance from a point to a circle."),
		global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//interface[@name=\"ICogDistancePointCircleTool\"]/CONTENT' />")
	]
	public partial class CogDistancePointCircleTool :
		CogToolBase, IDaltaVanInternal, IDisposable

	{

		// For use by interfaces
		[CogDocNone]
		internal unsafe virtual global::ICogDistancePointCircleTool_Disp* GetCom()
		{
			// Every access to the native object passes through this check, so any member that
			// calls GetCom throws ObjectDisposedException once the tool is disposed, instead of
			// touching a released pointer.
			if (__disposed) throw new ObjectDisposedException("CogDistancePointCircleTool");
			// The native object is created lazily on first use. A tool built with the default
			// constructor has no native object until something calls GetCom. Any path that needs
			// one must go through GetCom rather than read ComPointer directly.
			if (ComPointer==null) attachCom((global::ICogDistancePointCircleTool_Disp*)__factory.CreateInstance());
			return ComPointer;
		}

		// Constructor for internal use
		private unsafe CogDistancePointCircleTool(
			SerializationInfo info,
			StreamingContext context
		) : base(info, context)
		{
			bool ok = false;
			try
			{

				// GetCom runs after the base constructor has restored the managed state. This
				// guarantees a native object exists before the stored data is passed to it.
				global::Module1.jl((global::IUnknown*)GetCom(), info, context);
				// This keeps the wrapper reachable until the native call returns. Otherwise the
				// collector could finalize it mid-call and release the pointer being used.
				GC.KeepAlive(this);
				ok = true;
			}
			finally
			{
				// If restoring from the stream throws, the half-built instance disposes itself.
				// This frees any native object GetCom already created, because no caller will ever
				// get a reference to dispose it.
				if (!ok) Dispose(true);
			}
		}

		#region Public constructors, properties and methods

		/// <summary>
		/// Constructs a new instance of this class.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class.")]
		public unsafe CogDistancePointCircleTool()
		{
		}

		/// <summary>
		/// Constructs a new instance of this class using com pointer.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public unsafe CogDistancePointCircleTool(IntPtr impl)
		{
			bool ok = false;
			try
			{
				// This wraps an existing native object rather than creating one through the
				// factory. GetCom will then find ComPointer set and will not create a second
				// instance.
				SetImpl(impl);
				ok = true;
			}
			finally
			{
				// The same cleanup rule as the serialization constructor applies: a failed attach
				// disposes the partial instance so the native side is not leaked.
				if (!ok) Dispose(true);
			}
		}


		/*! @cond INTERNAL_DOCS */
		/// <exclude />
		[CogDocNone]
		unsafe IntPtr IDaltaVanInternal.GetImpl() { return (IntPtr)GetCom(); }
		/*! @endcond */ 

		#region GetObjectData Method

		/// <summary>
		/// Returns an instance serialized according to the specified stream and context.
		/// </summary>
		/// <param name="info">A storage object for the serialized information.</param>
		/// <param name="context">A storage object for the serialized information.</param>
		protected unsafe override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base state is written first and the native state second. The serialization
			// constructor reads them back in that same order: base constructor first, then the
			// native restore.
			base.GetObjectData(info, context);
			global::Module1.jk((global::IUnknown*)GetCom(), info, context);
			// This keeps the wrapper alive across the native write for the same reason as in the
			// serialization constructor.
			GC.KeepAlive(this);
		}

		#endregion
 

		/// <summary>
		/// Returns a deep copy of this class instance.  Derived classes that implement
		/// Clone should override this method; other clients who wish to clone this
		/// instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.
		/// </summary>
		[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
		protected override object Clone()
		{
			// This clones through a constructor taking the source tool, which is not declared in
			// this part of the class.
			return new CogDistancePointCircleTool(this);
		}

		protected unsafe override void InternalCreateCurrentRecord(
			ICogRecord newRecord,
			System.Int32 currentRecordEnable
		)
		{
			// Building the record needs the native object, so this call creates one if the tool
			// has never been used.
			CogComanagedToolUtility.CreateCurrentRecord(
				(IntPtr)this.GetCom(),
				newRecord);
			// This stops the wrapper from being collected while the native side fills the record.
			GC.KeepAlive(this);
		}

		protected unsafe override void InternalCreateLastRunRecord(
			ICogRecord newRecord,
			System.Int32 lastRunRecordEnable,
			System.Int32 lastRunRecordDiagEnable
		)
		{
			// As with the current record, the native object builds the last-run record. The enable
			// flags passed in are not forwarded here.
			CogComanagedToolUtility.CreateLastRunRecord(
				(IntPtr)this.GetCom(),
				newRecord);
			GC.KeepAlive(this);
		}


		[CogDocNone]
		protected override CogToolResultConstants InternalRun(
		ref System.String message
		)
		{
			return (CogToolResultConstants)(-1);
		}

		/// <summary>
		/// Releases all resources used by this object.  Do not attempt to access an object
		/// after it has been disposed.
		/// </summary>
		[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void ReleaseResources()
		{
			ReleaseNativeResources();
		}

		// This attribute lets the finally blocks below still run the base Dispose when native
		// release raises a corrupted-state exception, so the managed side is always marked
		// disposed.
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] System.Boolean disposing)
		{
			// With disposing true, the call comes from Dispose() and managed objects may be
			// touched. With false, it comes from the finalizer, so only native release is done.
			if (disposing)
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					// The base Dispose runs in finally so that a failure while releasing native
					// resources never leaves the base state half torn down.
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseNativeResources();
				}
				finally
				{
					// The finalizer path must also reach the base class even if native release
					// throws.
					base.Dispose(false);
				}
			}
		}

		#endregion

		#region Protected members

		[CogDocNone]
		protected static ccComFactory __factory;
		// A raw native pointer is meaningless in another process, so it is excluded from
		// serialization. The native state travels through GetObjectData instead.
		[NonSerialized]
		[CogDocNone]
		protected unsafe global::ICogDistancePointCircleTool_Disp* ComPointer;

		/*! @cond INTERNAL_DOCS */
		/// <exclude />
		[CogDocNone]
		protected bool __disposed;
		/*! @endcond */
		/*! @cond INTERNAL_DOCS */
		/// <exclude />
		[CogDocNone]
		protected class CreatorClass : ICogComanagedCreator
		{
			/// <exclude />
			public IntPtr CreateInstance(IntPtr impl)
			{
				// The new wrapper is pinned by a GCHandle so native code can hold on to it.
				// Whoever receives this IntPtr owns the handle and must free it, or the wrapper is
				// never collected.
				return (IntPtr)GCHandle.Alloc(new CogDistancePointCircleTool(impl));
			}
		}
		/*! @endcond */
		/*! @cond INTERNAL_DOCS */
		/// <exclude />
		[CogDocNone]
		protected static ICogComanagedCreator Creator;
		/*! @endcond */
		private const Int64 Sf0 = 32;

		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by LastRunRecordEnable may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
		public const Int64 SfLastRunRecordEnable = 32;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by LastRunRecordDiagEnable may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
		public const Int64 SfLastRunRecordDiagEnable = 64;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by CurrentRecordEnable may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
		public const Int64 SfCurrentRecordEnable = 128;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by InputImage may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
		public const Int64 SfInputImage = 256;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by X may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by X may have changed.")]
		public const Int64 SfX = 512;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by Y may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Y may have changed.")]
		public const Int64 SfY = 1024;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by InputCircle may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputCircle may have changed.")]
		public const Int64 SfInputCircle = 2048;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by Distance may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Distance may have changed.")]
		public const Int64 SfDistance = 4096;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by CircleX may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CircleX may have changed.")]
		public const Int64 SfCircleX = 8192;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by CircleY may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CircleY may have changed.")]
		public const Int64 SfCircleY = 16384;
		private static long forceInit;

		#endregion

	}
	// ---------------------------------------------------------------
	// End CogDistancePointCircleTool class definition
	// ---------------------------------------------------------------


	// ---------------------------------------------------------------
	// Begin CogDistancePointEllipseTool class definition
	// ---------------------------------------------------------------
	/// <summary>
	/// Tool that computes the distance between a point and an ellipse.
	/// </summary>
	[
		global::System.Serializable,
		global::System.ComponentModel.Editor("Cognex.VisionPro.Dimensioning.CogDistancePointEllipseEditV2, Cognex.VisionPro.Dimensioning.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"),
		global::Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(0, "Distance", "Distance"),
		global::Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(1, "EllipseX", "EllipseX"),
		global::Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(2, "EllipseY", "EllipseY"),
		global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(0, "InputImage", "InputImage"),
		global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(1, "X", "X"),
		global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(2, "Y", "Y"),
		global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(3, "Ellipse", "Ellipse"),
		global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Tool that computes the distance between a point and an ellipse."),
		global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//interface[@name=\"ICogDistancePointEllipseTool\"]/CONTENT' />")
	]
	public partial class CogDistancePointEllipseTool :
		CogToolBase, IDaltaVanInternal, IDisposable

	{

		// For use by interfaces
		[CogDocNone]
		internal unsafe virtual global::ICogDistancePointEllipseTool_Disp* GetCom()
		{
			// Every access to the native object passes through this check, so any member that
			// calls GetCom throws ObjectDisposedException once the tool is disposed, instead of
			// touching a released pointer.
			if (__disposed) throw new ObjectDisposedException("CogDistancePointEllipseTool");
			// The native object is created lazily on first use. Code needing it must call GetCom
			// rather than read ComPointer directly.
			if (ComPointer==null) attachCom((global::ICogDistancePointEllipseTool_Disp*)__factory.CreateInstance());
			return ComPointer;
		}

		// Constructor for internal use
		private unsafe CogDistancePointEllipseTool(
			SerializationInfo info,
			StreamingContext context
		) : base(info, context)
		{
			bool ok = false;
			try
			{

				// The base constructor has restored the managed state by now. GetCom then makes
				// sure a native object exists to receive the stored data.
				global::Module1.jl((global::IUnknown*)GetCom(), info, context);
				// This keeps the wrapper reachable until the native call returns, so the finalizer
				// cannot release the pointer mid-call.
				GC.KeepAlive(this);
				ok = true;
			}
			finally
			{
				// If restoring throws, the partial instance disposes itself, because no caller
				// will get a reference to clean it up.
				if (!ok) Dispose(true);
			}
		}

		#region Public constructors, properties and methods

		/// <summary>
		/// Constructs a new instance of this class.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class.")]
		public unsafe CogDistancePointEllipseTool()
		{
		}

		/// <summary>
		/// Constructs a new instance of this class using com pointer.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public unsafe CogDistancePointEllipseTool(IntPtr impl)
		{
			bool ok = false;
			try
			{
				// This wraps an existing native object. ComPointer is then set, so GetCom will not
				// create another one.
				SetImpl(impl);
				ok = true;
			}
			finally
			{
				// A failed attach disposes the partial instance so nothing native is leaked.
				if (!ok) Dispose(true);
			}
		}


		/*! @cond INTERNAL_DOCS */
		/// <exclude />
		[CogDocNone]
		unsafe IntPtr IDaltaVanInternal.GetImpl() { return (IntPtr)GetCom(); }
		/*! @endcond */ 

		#region GetObjectData Method

		/// <summary>
		/// Returns an instance serialized according to the specified stream and context.
		/// </summary>
		/// <param name="info">A storage object for the serialized information.</param>
		/// <param name="context">A storage object for the serialized information.</param>
		protected unsafe override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base state is written before the native state, matching the read order in the
			// serialization constructor.
			base.GetObjectData(info, context);
			global::Module1.jk((global::IUnknown*)GetCom(), info, context);
			GC.KeepAlive(this);
		}

		#endregion
 

		/// <summary>
		/// Returns a deep copy of this class instance.  Derived classes that implement
		/// Clone should override this method; other clients who wish to clone this
		/// instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.
		/// </summary>
		[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
		protected override object Clone()
		{
			return new CogDistancePointEllipseTool(this);
		}

		protected unsafe override void InternalCreateCurrentRecord(
			ICogRecord newRecord,
			System.Int32 currentRecordEnable
		)
		{
			// Building the record needs the native object, so this creates one if the tool has
			// never been used.
			CogComanagedToolUtility.CreateCurrentRecord(
				(IntPtr)this.GetCom(),
				newRecord);
			GC.KeepAlive(this);
		}

		protected unsafe override void InternalCreateLastRunRecord(
			ICogRecord newRecord,
			System.Int32 lastRunRecordEnable,
			System.Int32 lastRunRecordDiagEnable
		)
		{
			// The native object builds the last-run record. The enable flags are not forwarded.
			CogComanagedToolUtility.CreateLastRunRecord(
				(IntPtr)this.GetCom(),
				newRecord);
			GC.KeepAlive(this);
		}


		[CogDocNone]
		protected override CogToolResultConstants InternalRun(
		ref System.String message
		)
		{
			return (CogToolResultConstants)(-1);
		}

		/// <summary>
		/// Releases all resources used by this object.  Do not attempt to access an object
		/// after it has been disposed.
		/// </summary>
		[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void ReleaseResources()
		{
			ReleaseNativeResources();
		}

		// This lets the finally blocks still reach the base Dispose after a corrupted-state
		// exception during native release.
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] System.Boolean disposing)
		{
			// With disposing false, the call comes from the finalizer, so only native resources
			// are released.
			if (disposing)
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseNativeResources();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		#endregion

		#region Protected members

		[CogDocNone]
		protected static ccComFactory __factory;
		// A raw native pointer cannot be serialized. The native state is written by GetObjectData
		// instead.
		[NonSerialized]
		[CogDocNone]
		protected unsafe global::ICogDistancePointEllipseTool_Disp* ComPointer;

		/*! @cond INTERNAL_DOCS */
		/// <exclude />
		[CogDocNone]
		protected bool __disposed;
		/*! @endcond */
		/*! @cond INTERNAL_DOCS */
		/// <exclude />
		[CogDocNone]
		protected class CreatorClass : ICogComanagedCreator
		{
			/// <exclude />
			public IntPtr CreateInstance(IntPtr impl)
			{
				// The GCHandle pins the wrapper for native use. The receiver owns the handle and
				// must free it.
				return (IntPtr)GCHandle.Alloc(new CogDistancePointEllipseTool(impl));
			}
		}
		/*! @endcond */
		/*! @cond INTERNAL_DOCS */
		/// <exclude />
		[CogDocNone]
		protected static ICogComanagedCreator Creator;
		/*! @endcond */
		private const Int64 Sf0 = 32;

		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by LastRunRecordEnable may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
		public const Int64 SfLastRunRecordEnable = 32;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by LastRunRecordDiagEnable may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
		public const Int64 SfLastRunRecordDiagEnable = 64;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by CurrentRecordEnable may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
		public const Int64 SfCurrentRecordEnable = 128;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by InputImage may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
		public const Int64 SfInputImage = 256;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by X may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by X may have changed.")]
		public const Int64 SfX = 512;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by Y may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Y may have changed.")]
		public const Int64 SfY = 1024;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by Ellipse may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Ellipse may have changed.")]
		public const Int64 SfEllipse = 2048;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by Distance may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Distance may have changed.")]
		public const Int64 SfDistance = 4096;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by EllipseX may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EllipseX may have changed.")]
		public const Int64 SfEllipseX = 8192;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by EllipseY may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EllipseY may have changed.")]
		public const Int64 SfEllipseY = 16384;
		private static long forceInit;

		#endregion

	}
	// ---------------------------------------------------------------
	// End CogDistancePointEllipseTool class definition
	// ---------------------------------------------------------------


	// ---------------------------------------------------------------
	// Begin CogDistancePointLineTool class definition
	// ---------------------------------------------------------------
	/// <summary>
	/// Tool that measures the distance between a point and a line.
	/// </summary>
	[
		global::System.Serializable,
		global::System.ComponentModel.Editor("Cognex.VisionPro.Dimensioning.CogDistancePointLineEditV2, Cognex.VisionPro.Dimensioning.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"),
		global::Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(0, "Distance", "Distance"),
		global::Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(1, "LineX", "LineX"),
		global::Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(2, "LineY", "LineY"),
		global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(0, "InputImage", "InputImage"),
		global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(1, "X", "X"),
		global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(2, "Y", "Y"),
		global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(3, "Line", "Line"),
		global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Tool that measures the distance between a point and a line."),
		global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//interface[@name=\"ICogDistancePointLineTool\"]/CONTENT' />")
	]
	public partial class CogDistancePointLineTool :
		CogToolBase, IDaltaVanInternal, IDisposable

	{

		// For use by interfaces
		[CogDocNone]
		internal unsafe virtual global::ICogDistancePointLineTool_Disp* GetCom()
		{
			// Every access to the native object passes through this check, so any member that
			// calls GetCom throws ObjectDisposedException once the tool is disposed, instead of
			// touching a released pointer.
			if (__disposed) throw new ObjectDisposedException("CogDistancePointLineTool");
			// The native object is created lazily here. Code needing it must call GetCom rather
			// than read ComPointer directly.
			if (ComPointer==null) attachCom((global::ICogDistancePointLineTool_Disp*)__factory.CreateInstance());
			return ComPointer;
		}

		// Constructor for internal use
		private unsafe CogDistancePointLineTool(
			SerializationInfo info,
			StreamingContext context
		) : base(info, context)
		{
			bool ok = false;
			try
			{

				// The managed state is restored first by the base constructor, then the native
				// object is created and fed the stored data.
				global::Module1.jl((global::IUnknown*)GetCom(), info, context);
				// This keeps the wrapper reachable until the native call returns.
				GC.KeepAlive(this);
				ok = true;
			}
			finally
			{
				// A failed restore disposes the partial instance, since no caller can.
				if (!ok) Dispose(true);
			}
		}

		#region Public constructors, properties and methods

		/// <summary>
		/// Constructs a new instance of this class.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class.")]
		public unsafe CogDistancePointLineTool()
		{
		}

		/// <summary>
		/// Constructs a new instance of this class using com pointer.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public unsafe CogDistancePointLineTool(IntPtr impl)
		{
			bool ok = false;
			try
			{
				// This attaches an existing native object, so GetCom will not create a second one.
				SetImpl(impl);
				ok = true;
			}
			finally
			{
				// A failed attach disposes the partial instance so nothing native is leaked.
				if (!ok) Dispose(true);
			}
		}


		/*! @cond INTERNAL_DOCS */
		/// <exclude />
		[CogDocNone]
		unsafe IntPtr IDaltaVanInternal.GetImpl() { return (IntPtr)GetCom(); }
		/*! @endcond */ 

		#region GetObjectData Method

		/// <summary>
		/// Returns an instance serialized according to the specified stream and context.
		/// </summary>
		/// <param name="info">A storage object for the serialized information.</param>
		/// <param name="context">A storage object for the serialized information.</param>
		protected unsafe override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The order here is base state, then native state, matching the serialization
			// constructor.
			base.GetObjectData(info, context);
			global::Module1.jk((global::IUnknown*)GetCom(), info, context);
			GC.KeepAlive(this);
		}

		#endregion
 

		/// <summary>
		/// Returns a deep copy of this class instance.  Derived classes that implement
		/// Clone should override this method; other clients who wish to clone this
		/// instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.
		/// </summary>
		[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
		protected override object Clone()
		{
			return new CogDistancePointLineTool(this);
		}

		protected unsafe override void InternalCreateCurrentRecord(
			ICogRecord newRecord,
			System.Int32 currentRecordEnable
		)
		{
			// Building the record forces creation of the native object if none exists yet.
			CogComanagedToolUtility.CreateCurrentRecord(
				(IntPtr)this.GetCom(),
				newRecord);
			GC.KeepAlive(this);
		}

		protected unsafe override void InternalCreateLastRunRecord(
			ICogRecord newRecord,
			System.Int32 lastRunRecordEnable,
			System.Int32 lastRunRecordDiagEnable
		)
		{
			// The native object builds the last-run record. The enable flags are not forwarded.
			CogComanagedToolUtility.CreateLastRunRecord(
				(IntPtr)this.GetCom(),
				newRecord);
			GC.KeepAlive(this);
		}


		[CogDocNone]
		protected override CogToolResultConstants InternalRun(
		ref System.String message
		)
		{
			return (CogToolResultConstants)(-1);
		}

		/// <summary>
		/// Releases all resources used by this object.  Do not attempt to access an object
		/// after it has been disposed.
		/// </summary>
		[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void ReleaseResources()
		{
			ReleaseNativeResources();
		}

		/// <summary>
		/// This keeps the base Dispose reachable in finally even after a corrupted-state exception
		/// from native release.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] System.Boolean disposing)
		{
			// With disposing false, this is the finalizer path, so only native resources are
			// released.
			if (disposing)
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseNativeResources();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		#endregion

		#region Protected members

		[CogDocNone]
		protected static ccComFactory __factory;
		/// <summary>
		/// The raw pointer is not serialized. The native state goes through GetObjectData instead.
		/// </summary>
		[NonSerialized]
		[CogDocNone]
		protected unsafe global::ICogDistancePointLineTool_Disp* ComPointer;

		/*! @cond INTERNAL_DOCS */
		/// <exclude />
		[CogDocNone]
		protected bool __disposed;
		/*! @endcond */
		/*! @cond INTERNAL_DOCS */
		/// <exclude />
		[CogDocNone]
		protected class CreatorClass : ICogComanagedCreator
		{
			/// <exclude />
			public IntPtr CreateInstance(IntPtr impl)
			{
				// The GCHandle pins the wrapper for native use. The receiver must free it, or the
				// wrapper stays alive.
				return (IntPtr)GCHandle.Alloc(new CogDistancePointLineTool(impl));
			}
		}
		/*! @endcond */
		/*! @cond INTERNAL_DOCS */
		/// <exclude />
		[CogDocNone]
		protected static ICogComanagedCreator Creator;
		/*! @endcond */
		private const Int64 Sf0 = 32;

		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by LastRunRecordEnable may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
		public const Int64 SfLastRunRecordEnable = 32;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by LastRunRecordDiagEnable may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
		public const Int64 SfLastRunRecordDiagEnable = 64;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by CurrentRecordEnable may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
		public const Int64 SfCurrentRecordEnable = 128;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by InputImage may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
		public const Int64 SfInputImage = 256;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by X may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by X may have changed.")]
		public const Int64 SfX = 512;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by Y may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Y may have changed.")]
		public const Int64 SfY = 1024;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by Line may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Line may have changed.")]
		public const Int64 SfLine = 2048;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by Distance may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Distance may have changed.")]
		public const Int64 SfDistance = 4096;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by LineX may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LineX may have changed.")]
		public const Int64 SfLineX = 8192;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the
		/// value returned by LineY may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LineY may have changed.")]
		public const Int64 SfLineY = 16384;
		private static long forceInit;

		#endregion

	}
	// ---------------------------------------------------------------
	// End CogDistancePointLineTool class definition
	// ---------------------------------------------------------------

}

/*
 * Wraps a native OCV tool object, reached through a COM pointer, in a managed tool class. Every
 * native operation (serialization, record creation, GetImpl) gets the pointer through _com(),
 * which creates it from a shared static factory on first use and throws once the instance is
 * disposed. The constructors that take a pointer or serialized data call base.Dispose(true) if
 * setup throws. The Sf constants are bit flags reported in Changed events, and Dispose always ends
 * in the base class's cleanup.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.OC;

namespace Cognex.VisionPro.OC
{
	/// <summary>
	/// Optical character verification (OCV) tool which can<br />
	/// be used to verify a pattern of character in<br />
	/// an image.  This tool encompasses all of the<br />
	/// classes required to perform an OCV<br />
	/// inspection.
	/// </summary>
	[Serializable]
	[CogDocSummary("Optical character verification (OCV) tool which can be used to verify a pattern of character in an image.  This tool encompasses all of the classes required to perform an OCV inspection.")]
	[CogDocRemarks("<include file='CognexOC.merged.xml' path='//interface[@name=\"ICogOCVTool\"]/CONTENT' />")]
	[CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
	[CogDefaultToolInputTerminal(1, "PatternPosition.ExpectedPose", "PatternPosition.ExpectedPose")]
	[CogDefaultToolOutputTerminal(0, "Results.GetPose()", "Results.GetPose()")]
	[CogDefaultToolOutputTerminal(1, "Results.Score", "Results.Score")]
	[Editor("Cognex.VisionPro.OC.CogOCVEdit, Cognex.VisionPro.OC.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	public partial class CogOCVTool: CogToolBase, IDaltaVanInternal, IDisposable
	{
		/// <summary>
		/// The pointer is excluded from serialization; after deserialization it is obtained again
		/// through _com().
		/// </summary>
		[NonSerialized]
		[CogDocNone]
		protected new unsafe ICogOCVTool_Disp* __com;

		/// <summary>
		/// Static, so one factory serves every instance that needs a new native object.
		/// </summary>
		[CogDocNone]
		protected new static ccComFactory __factory;

		/// <summary>
		/// Checked by _com(), so any native access after disposal throws instead of using a
		/// released pointer.
		/// </summary>
		[CogDocNone]
		protected new bool __disposed;

		[CogDocNone]
		protected static ICogComanagedCreator Creator;

		#region ctor

		/// <summary>
		/// Has the same value as SfLastRunRecordEnable, the lowest flag in this set.
		/// </summary>
		private const long Sf0 = 0x20;

		/// <summary>
		/// Each flag is a distinct power of two, so flags combine with OR; for example SfPattern |
		/// SfResults gives 0xC00, and a test such as (flags &amp; SfResults) != 0 checks one of
		/// them.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
		public const long SfLastRunRecordEnable = 0x20;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
		public const long SfLastRunRecordDiagEnable = 0x40;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
		public const long SfCurrentRecordEnable = 0x80;

		/// <summary>
		/// This bit will be set in the EventArgs<br />
		/// of a Changed event every time<br />
		/// the value returned by PatternPosition<br />
		/// may have changed.<br />
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by PatternPosition may have changed.")]
		public const long SfPatternPosition = 0x100;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
		public const long SfInputImage = 0x200;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Pattern may have changed.")]
		public const long SfPattern = 0x400;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Results may have changed.")]
		public const long SfResults = 0x800;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by PatternReferenceImage may have changed.")]
		public const long SfPatternReferenceImage = 0x1000;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by PatternReferenceOrigin may have changed.")]
		public const long SfPatternReferenceOrigin = 0x2000;

		private static long forceInit;

		[CogDocNone]
		protected class CreatorClass: ICogComanagedCreator
		{
			/// <summary>
			/// GCHandle.Alloc keeps the new wrapper reachable until the caller frees the handle, so
			/// it is not collected while only native code refers to it.
			/// </summary>
			public virtual System.IntPtr CreateInstance(System.IntPtr impl)
			{
				return (System.IntPtr)GCHandle.Alloc(new CogOCVTool(impl));
			}
		}

		#endregion ctor

		#region Internal methods

		[CogDocNone]
		internal unsafe virtual ICogOCVTool_Disp* _com()
		{
			// Checked before the pointer, so a disposed instance never creates a fresh native
			// object.
			if(__disposed)
				throw new ObjectDisposedException("CogOCVTool");
			// The default constructor leaves the pointer null, so the native object is created
			// lazily on first use here.
			if(__com == null)
				attachCom((ICogOCVTool_Disp*)__factory.CreateInstance());
			return __com;
		}

		#endregion Internal methods

		#region Deserialization

		private unsafe CogOCVTool(SerializationInfo info, StreamingContext context):
			base(info, context)
		{
			// The flag stays false if anything below throws, which makes the finally block undo
			// the base construction.
			bool success = false;
			try
			{
				// _com() creates the native object here, because a deserialized instance has no
				// pointer yet.
				global::NativeModule.invoke_constructor((global::IUnknown*)_com(), info, context);
				// Keeps this wrapper reachable until the native call returns, so it cannot be
				// finalized while its pointer is in use.
				GC.KeepAlive(this);
				success = true;
			}
			finally
			{
				if(!success)
					base.Dispose(true);
			}
		}

		#endregion Deserialization

		#region Serialization

		protected override unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base data is written before the native data, the same order in which the
			// deserialization constructor reads them back.
			base.GetObjectData(info, context);
			global::NativeModule.invoke_GetObjectData((global::IUnknown*)_com(), info, context);
			GC.KeepAlive(this);
		}

		#endregion Serialization

		#region Public construction

		[CogDocSummary("Constructs a new instance of this class.")]
		public CogOCVTool()
		{
		}

		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogOCVTool(System.IntPtr impl)
		{
			// The same guard as the deserialization constructor: if SetImpl throws,
			// base.Dispose(true) runs before the exception propagates.
			bool success = false;
			try
			{
				SetImpl(impl);
				success = true;
			}
			finally
			{
				if(!success)
					base.Dispose(true);
			}
		}

		#endregion Public construction

		[CogDocNone]
		unsafe System.IntPtr IDaltaVanInternal.GetImpl()
		{
			// Creates the native object if none exists yet, so callers always get a non-null
			// pointer unless the instance is disposed.
			return new System.IntPtr(_com());
		}

		#region Cloning

		/// <summary>
		/// Returns a deep copy of this class instance.  Derived classes<br />
		/// that implement Clone should override this method; other<br />
		/// clients who wish to clone this instance should call ICloneable.Clone.<br />
		/// See also CogSerializer.DeepCopyObject.
		/// </summary>
		[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
		protected override object Clone()
		{
			// Passes this instance to a constructor that takes a CogOCVTool.
			return new CogOCVTool(this);
		}

		#endregion Cloning

		#region Record chain

		protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
		{
			// The record is filled from the native object's current state, and the enable mask is
			// not passed on.
			CogComanagedToolUtility.CreateCurrentRecord(new System.IntPtr(_com()), newRecord);
			GC.KeepAlive(this);
		}

		protected override unsafe void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
		{
			CogComanagedToolUtility.CreateLastRunRecord(new System.IntPtr(_com()), newRecord);
			GC.KeepAlive(this);
		}

		[CogDocNone]
		protected override CogToolResultConstants InternalRun(ref string message)
		{
			return (CogToolResultConstants)(-1);
		}

		#endregion Record chain


		//
		// IDisposable member functions
		//

		[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void DisposeManaged()
		{
			// The managed path has nothing else to release, so it only forwards to the unmanaged
			// cleanup.
			DisposeUnmanaged();
		}

		/// <summary>
		/// Lets the try/finally blocks below see corrupted-state exceptions, such as access
		/// violations raised in native code, so base cleanup still runs.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)]bool A_0)
		{
			// A_0 true selects the managed path and false the unmanaged one. Both paths call
			// base.Dispose with the same flag in a finally block, so base cleanup runs even if
			// releasing the native side throws.
			if(A_0)
				try
				{
					DisposeManaged();
				}
				finally
				{
					base.Dispose(true);
				}
			else
				try
				{
					DisposeUnmanaged();
				}
				finally
				{
					base.Dispose(false);
				}
		}
	}
}

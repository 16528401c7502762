/*
 * Wraps a native ellipse-fitting tool in the managed CogToolBase tool model and forwards
 * serialization, record creation and disposal to that native object. Every native call reaches the
 * object through GetComPointer, which creates it from the shared static factory on first use and
 * throws once the wrapper is disposed. GetObjectData writes base-class state and then native
 * state, and the serialization constructor reads them back in the same order. The class attributes
 * declare default terminals for an image and five X/Y points, plus the fitted ellipse as output.
 */
using System;
using System.ComponentModel;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	// Input terminal 0 is the image, and point k feeds X into terminal 2k+1 and Y into terminal
	// 2k+2. For example, point 3 uses terminals 7 and 8, so the five points fill terminals 1
	// through 10. The single output terminal returns the ellipse from Result.
	[System.Serializable]
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("A tool for fitting an ellipse to a set of points.")]
	[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(0, "InputImage", "InputImage")]
	[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(1, "RunParams.SetX(0)", "RunParams.SetX(0)")]
	[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(2, "RunParams.SetY(0)", "RunParams.SetY(0)")]
	[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(3, "RunParams.SetX(1)", "RunParams.SetX(1)")]
	[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(4, "RunParams.SetY(1)", "RunParams.SetY(1)")]
	[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(5, "RunParams.SetX(2)", "RunParams.SetX(2)")]
	[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(6, "RunParams.SetY(2)", "RunParams.SetY(2)")]
	[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(7, "RunParams.SetX(3)", "RunParams.SetX(3)")]
	[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(8, "RunParams.SetY(3)", "RunParams.SetY(3)")]
	[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(9, "RunParams.SetX(4)", "RunParams.SetX(4)")]
	[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(10, "RunParams.SetY(4)", "RunParams.SetY(4)")]
	[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(0, "Result.GetEllipse()", "Result.GetEllipse()")]
	[System.ComponentModel.Editor("Cognex.VisionPro.CogFitEllipseEditV2, Cognex.VisionPro.Controls , Version=91.0.0.0 , Cultu"+
		"re=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=n"+
		"eutral, PublicKeyToken=b77a5c561934e089")]
	[Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexCore.merged.xml\' path=\'//interface[@name=\"ICogFitEllipseTool\"]/CONTENT\' />")]
	public partial class CogFitEllipseTool : Cognex.VisionPro.Implementation.CogToolBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable
	{
		// One factory is shared by every instance, and GetComPointer calls it the first time an
		// instance needs a native tool.
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;

		// Raw pointer to the native tool, which stays null until a native object is attached. The
		// pointer value itself is not serialized; the native state travels through
		// ComStateSerializer instead.
		[System.NonSerialized()]
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected unsafe global::ICogFitEllipseTool_Disp* __com;

		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected bool __disposed;

		// Every native call in this class uses this accessor. It checks disposal first, so a
		// disposed wrapper never recreates a native object, and otherwise creates one from the
		// factory if none is attached. The value returned is whatever __com holds after attachCom
		// runs.
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		internal virtual unsafe global::ICogFitEllipseTool_Disp* GetComPointer()
		{
			if (this.__disposed)
			{
				throw new System.ObjectDisposedException("CogFitEllipseTool");
			}
			if (this.__com == null)
			{
				this.attachCom((global::ICogFitEllipseTool_Disp*) Cognex.VisionPro.CogFitEllipseTool.__factory.CreateInstance());
			}
			return this.__com;
		}

		// Runs the base serialization constructor first, then creates the native tool and loads
		// its state from the same SerializationInfo, matching the order in which GetObjectData
		// writes.
		private unsafe CogFitEllipseTool(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
				base(info, context)
		{
			bool b = false;
			try
			{
				global::ComStateSerializer.Read((global::IUnknown*) this.GetComPointer(), info, context);
				// Keeps this wrapper reachable until the native read returns, so finalization
				// cannot release the object behind the raw pointer while the pointer is still in
				// use.
				System.GC.KeepAlive(this);
				b = true;
			}
			finally
			{
				// b stays false only if reading threw. The base is disposed here because the
				// constructor fails, so no caller ever receives an object it could dispose.
				if (!b)
				{
					base.Dispose(true);
				}
			}
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
		public CogFitEllipseTool() : 
				base()
		{
		}

		// Wraps an existing native tool instead of creating one. If SetImpl throws, the same flag
		// pattern disposes the base before the exception propagates.
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
		public CogFitEllipseTool(System.IntPtr impl) : 
				base()
		{
			bool b = false;
			try
			{
				this.SetImpl(impl);
				b = true;
			}
			finally
			{
				if (!b)
				{
					base.Dispose(true);
				}
			}
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
		{
			System.IntPtr result = new System.IntPtr((void*) this.GetComPointer());
			return result;
		}

		// Base state is written before native state. The serialization constructor reads in this
		// order, so the two must change together.
		protected override unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			global::ComStateSerializer.Write((global::IUnknown*) this.GetComPointer(), info, context);
			System.GC.KeepAlive(this);
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
		protected override object Clone()
		{
			return new Cognex.VisionPro.CogFitEllipseTool(this);
		}

		// Hands the native tool pointer and the new record to CogComanagedToolUtility, which fills
		// the record. The last-run override below does the same through CreateLastRunRecord.
		protected override unsafe void InternalCreateCurrentRecord(Cognex.VisionPro.ICogRecord newRecord, int currentRecordEnable)
		{
			System.IntPtr toolImpl = new System.IntPtr((void*) this.GetComPointer());
			Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateCurrentRecord(toolImpl, newRecord);
			System.GC.KeepAlive(this);
		}

		protected override unsafe void InternalCreateLastRunRecord(Cognex.VisionPro.ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
		{
			System.IntPtr toolImpl = new System.IntPtr((void*) this.GetComPointer());
			Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateLastRunRecord(toolImpl, newRecord);
			System.GC.KeepAlive(this);
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected override Cognex.VisionPro.CogToolResultConstants InternalRun(ref System.String message)
		{
			return (Cognex.VisionPro.CogToolResultConstants)(-1);
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void DisposeManaged()
		{
			this.DisposeUnmanaged();
		}

		// Both branches release the native object first and call the base dispose in finally, so
		// the base is cleaned up even if that release throws. The disposing flag only decides what
		// the base is told, explicit dispose or finalizer call.
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if ((disposing == true))
			{
				try
				{
					this.DisposeManaged();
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
					this.DisposeUnmanaged();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
		{
			/// <summary>
			/// Builds a managed wrapper around the native pointer and returns a GCHandle to it as
			/// an IntPtr. The handle keeps the wrapper alive until whoever holds it frees it.
			/// </summary>
			public virtual System.IntPtr CreateInstance(System.IntPtr impl)
			{
				return (System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(new Cognex.VisionPro.CogFitEllipseTool(impl));
			}
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

		private const long Sf0 = 32;

		// These flags are separate powers of two from 32 to 1024, so they combine by OR. For
		// example, a change to both InputImage and Result is reported as 256 | 1024 = 1280. Sf0
		// equals the lowest of them.
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by" +
			" LastRunRecordEnable may have changed.")]
		public const long SfLastRunRecordEnable = 32;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by" +
			" LastRunRecordDiagEnable may have changed.")]
		public const long SfLastRunRecordDiagEnable = 64;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by" +
			" CurrentRecordEnable may have changed.")]
		public const long SfCurrentRecordEnable = 128;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by" +
			" InputImage may have changed.")]
		public const long SfInputImage = 256;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by" +
			" RunParams may have changed.")]
		public const long SfRunParams = 512;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by" +
			" Result may have changed.")]
		public const long SfResult = 1024;

		private static System.Int64 forceInit;
	}

}

/*
 * Wraps a native line-fitting tool in the managed CogToolBase tool model and forwards
 * serialization, record creation and disposal to the native object. Access to that object always
 * passes through GetComPointer, which creates it from the shared factory on first use and throws
 * after disposal. GetObjectData writes base state and then native state, and the serialization
 * constructor reads both back in that order, disposing the base if the native read fails. The
 * attributes declare default terminals for an image and two points, plus the fitted line as
 * output.
 */
using System;
using System.ComponentModel;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	[System.Serializable]
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("A tool for fitting a line to a set of points.")]
	[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(0, "InputImage", "InputImage")]
	[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(1, "RunParams.SetX(0)", "RunParams.SetX(0)")]
	[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(2, "RunParams.SetY(0)", "RunParams.SetY(0)")]
	[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(3, "RunParams.SetX(1)", "RunParams.SetX(1)")]
	[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(4, "RunParams.SetY(1)", "RunParams.SetY(1)")]
	[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(0, "Result.GetLine()", "Result.GetLine()")]
	[System.ComponentModel.Editor("Cognex.VisionPro.CogFitLineEditV2, Cognex.VisionPro.Controls , Version=91.0.0.0 , Culture=neut"+
		"ral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutra"+
		"l, PublicKeyToken=b77a5c561934e089")]
	[Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexCore.merged.xml\' path=\'//interface[@name=\"ICogFitLineTool\"]/CONTENT\' />")]
	public partial class CogFitLineTool : Cognex.VisionPro.Implementation.CogToolBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable
	{
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;

		/// <summary>
		/// Raw native pointer, which is left out of the serialized data; the native state is saved
		/// through ComStateSerializer.
		/// </summary>
		[System.NonSerialized()]
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected unsafe global::ICogFitLineTool_Disp* __com;

		/// <summary>
		/// Once this is set, GetComPointer throws rather than returning or recreating the native
		/// tool.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected bool __disposed;

		/// <summary>
		/// Every native call in this class goes through here. The disposal check comes first, so a
		/// disposed wrapper cannot quietly obtain a fresh native tool.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		internal virtual unsafe global::ICogFitLineTool_Disp* GetComPointer()
		{
			if (this.__disposed)
			{
				throw new System.ObjectDisposedException("CogFitLineTool");
			}
			if (this.__com == null)
			{
				this.attachCom((global::ICogFitLineTool_Disp*) __factory.CreateInstance());
			}
			return this.__com;
		}

		/// <summary>
		/// Base state is restored before the native tool is created and filled, mirroring the write
		/// order in GetObjectData.
		/// </summary>
		private unsafe CogFitLineTool(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
				base(info, context)
		{
			bool b = false;
			try
			{
				global::ComStateSerializer.Read((global::IUnknown*) this.GetComPointer(), info, context);
				System.GC.KeepAlive(this);
				b = true;
			}
			finally
			{
				// This is reached with b false only when the native read threw. The base is
				// disposed here because no object reaches a caller who could dispose it.
				if (!b)
				{
					base.Dispose(true);
				}
			}
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
		public CogFitLineTool() : 
				base()
		{
		}

		/// <summary>
		/// Adopts an existing native tool. If SetImpl throws, the base is disposed before the
		/// exception escapes.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
		public CogFitLineTool(System.IntPtr impl) : 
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

		/// <summary>
		/// Any change to this write order needs the same change to the read order in the
		/// serialization constructor.
		/// </summary>
		protected override unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			global::ComStateSerializer.Write((global::IUnknown*) this.GetComPointer(), info, context);
			// KeepAlive holds the wrapper reachable until the native write returns, so
			// finalization cannot release the object behind the raw pointer.
			System.GC.KeepAlive(this);
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
		protected override object Clone()
		{
			return new Cognex.VisionPro.CogFitLineTool(this);
		}

		/// <summary>
		/// Record building is delegated to CogComanagedToolUtility with the native tool pointer.
		/// The last-run override below follows the same pattern.
		/// </summary>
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

		/// <summary>
		/// The native release runs first and the base dispose sits in finally, so the base is
		/// cleaned up even if releasing the native tool throws. The flag passed to the base tells
		/// it whether this is an explicit dispose.
		/// </summary>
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
			/// Returns a GCHandle to a new wrapper around the native pointer. The holder must free
			/// the handle before the wrapper can be collected.
			/// </summary>
			public virtual System.IntPtr CreateInstance(System.IntPtr impl)
			{
				return (System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(new Cognex.VisionPro.CogFitLineTool(impl));
			}
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

		private const long Sf0 = 32;

		/// <summary>
		/// Each flag is its own power of two, from 32 through 1024, so several can share one event.
		/// For example, InputImage plus RunParams gives 256 | 512 = 768. Sf0 equals the lowest
		/// flag.
		/// </summary>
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

/*
 * Wraps a native Sobel edge detection tool as a VisionPro tool that takes an input image and
 * exposes edge angle and magnitude images through its result. Each native call gets its pointer
 * from GetComHandle, which creates the native tool from the shared factory on first use and throws
 * once the tool is disposed. State is serialized in two layers, base tool data first and then the
 * native state, and the deserializing constructor reads them in the same order. Constructors that
 * fail partway dispose the base part. Record creation is handed to CogComanagedToolUtility.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;



namespace Cognex.VisionPro.ImageProcessing
{
#region CogSobelEdgeTool class

	/// <include file='CognexImageProcessing.merged.xml' path='//interface[@name="ICogSobelEdgeTool"]/CONTENT' />
	[Serializable]
	[CogDocSummaryAttribute("Tool which performs Sobel edge detection, optionally followed by either whole-pixel peak detection or hysteresis thresholding post-processing.")]
	[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogSobelEdgeTool\"]/CONTENT' />")]
	[CogDefaultToolInputTerminalAttribute(0, "InputImage", "InputImage")]
	[CogDefaultToolOutputTerminalAttribute(0, "Result.EdgeAngleImage", "Result.EdgeAngleImage")]
	[CogDefaultToolOutputTerminalAttribute(1, "Result.FinalMagnitudeImage", "Result.FinalMagnitudeImage")]
	[Editor("Cognex.VisionPro.ImageProcessing.CogSobelEdgeEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	public partial class CogSobelEdgeTool : global::Cognex.VisionPro.Implementation.CogToolBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable
	{
		/// <summary>
		/// Native pointer, not serialized because GetObjectData writes the native state instead.
		/// </summary>
		[NonSerialized]
		[CogDocNoneAttribute]
		protected unsafe global::ICogSobelEdgeTool_Disp* __com;
		[CogDocNoneAttribute]
		protected bool __disposed;
		/// <summary>
		/// Shared by every instance; GetComHandle uses it to create the native tool on first
		/// access.
		/// </summary>
		[CogDocNoneAttribute]
		protected static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
		[CogDocNoneAttribute]
		protected static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
		private const long Sf0 = (long)32;


		static long forceInit;

		/// <summary>
		/// The Sf constants are single-bit flags that combine with bitwise OR. For example, a
		/// change to both InputImage and Region gives 256 | 512 = 768, and each bit can be tested
		/// with its own mask.
		/// </summary>
		[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
		public const long SfLastRunRecordEnable = 32;

		[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
		public const long SfLastRunRecordDiagEnable = 64;

		[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
		public const long SfCurrentRecordEnable = 128;

		[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
		public const long SfInputImage = 256;

		[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Region may have changed.")]
		public const long SfRegion = 512;

		[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.")]
		public const long SfRunParams = 1024;

		[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Result may have changed.")]
		public const long SfResult = 2048;


		[CogDocNoneAttribute]
		internal virtual unsafe global::ICogSobelEdgeTool_Disp* GetComHandle()
		{
			// Disposal is checked first, so a disposed tool throws rather than quietly building a
			// new native object.
			if (__disposed)
			{
				throw new global::System.ObjectDisposedException("CogSobelEdgeTool");
			}
			if (__com == null)
			{
				this.attachCom((global::ICogSobelEdgeTool_Disp*)(CogSobelEdgeTool.__factory.CreateInstance()) );
			}
			return __com;
		}



		/// <summary>
		/// base(info, context) restores the base tool data before the body restores native state,
		/// matching the order in which GetObjectData writes them.
		/// </summary>
		unsafe CogSobelEdgeTool(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			bool constructed = false;
			try
			{
				global::ComSerialization.Restore( (global::IUnknown*)(GetComHandle()), info, context );
				GC.KeepAlive(this);
				constructed = true;
			}
			finally
			{
				// If Restore throws, the caller never receives this object and cannot dispose it,
				// so the base part is disposed here; constructed is set only after every step has
				// succeeded.
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}




		[CogDocSummaryAttribute("Constructs a new instance of this class.")]
		public CogSobelEdgeTool()
			: base()
		{
		}

		[CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
		public CogSobelEdgeTool(global::System.IntPtr impl)
		{
			bool constructed = false;
			try
			{
				// Attaches the given native object; a failure here triggers the same base cleanup
				// as in the deserializing constructor.
				this.SetImpl (impl);
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}

		[CogDocNoneAttribute]
		unsafe global::System.IntPtr global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
		{
			IntPtr result = new global::System.IntPtr((void*)GetComHandle());
			return result;
		}






		protected override unsafe void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// Base data is written before native state, and the deserializing constructor depends
			// on this order.
			base.GetObjectData (info, context);
			global::ComSerialization.Save( (global::IUnknown*)(GetComHandle()), info, context );
			GC.KeepAlive(this);
		}
		
		[CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
		protected override object Clone()
		{
			return new CogSobelEdgeTool(this);
		}
		
		protected override unsafe void InternalCreateCurrentRecord(global::Cognex.VisionPro.ICogRecord newRecord, int currentRecordEnable)
		{
			IntPtr impl = new global::System.IntPtr((void*)GetComHandle());
			// The utility fills newRecord from the native tool that the pointer refers to.
			CogComanagedToolUtility.CreateCurrentRecord(impl, newRecord);
			// Keeps the wrapper reachable until the utility has finished with the native pointer.
			GC.KeepAlive(this);
		}
		
		protected override unsafe void InternalCreateLastRunRecord(global::Cognex.VisionPro.ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
		{
			IntPtr impl = new global::System.IntPtr((void*)GetComHandle());
			// Same pattern as the current record, but it fills the last run record.
			CogComanagedToolUtility.CreateLastRunRecord(impl, newRecord);
			GC.KeepAlive(this);
		}
		
		[CogDocNoneAttribute]
		protected override global::Cognex.VisionPro.CogToolResultConstants InternalRun(ref string message)
		{
			// No work is done here; the method returns the enum value whose underlying number is
			// -1.
			return unchecked((global::Cognex.VisionPro.CogToolResultConstants)(-1));
		}
		
		[CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void DisposeManaged()
		{
			this.FreeNative();
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Each branch frees the native tool first and then disposes the base in a finally
			// block, so the base is released even if freeing the native object throws. The
			// disposing flag is passed through unchanged.
			if (disposing)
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
					this.FreeNative();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}




		[CogDocNoneAttribute]
		protected class CreatorClass : global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
		{
			public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl)
			{
				// Wraps an existing native pointer in a new tool and returns a GCHandle as an
				// IntPtr; the handle keeps the tool alive for native callers until it is freed.
				return global::System.Runtime.InteropServices.GCHandle.ToIntPtr(global::System.Runtime.InteropServices.GCHandle.Alloc(new global::Cognex.VisionPro.ImageProcessing.CogSobelEdgeTool(impl)));
			}
		}
	}
#endregion




} // Cognex.VisionPro.ImageProcessing

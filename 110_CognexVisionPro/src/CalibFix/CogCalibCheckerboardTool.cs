/*
 * Wraps a native checkerboard calibration tool in the managed CogToolBase tool model. Each managed
 * call gets the native interface pointer from GetOrCreateCom, which creates it on first use and
 * throws once __disposed is set, and passes it to Module1 or to CogComanagedToolUtility. Saving
 * writes base-class data and then native state, and the deserializing constructor reads them in
 * that same order. Disposal calls re() before the base disposal. The nested creator wraps an
 * existing native pointer in a new instance held by a GCHandle.
 */
#pragma warning disable 109

namespace Cognex.VisionPro.CalibFix
{
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

// Type CogCalibCheckerboardTool
[Serializable]
[CogDocSummaryAttribute("This tool defines a calibrated space using an image of a checkerboard plate.  When run, the tool converts its input image into an output image (possibly via nonlinear warping) and attaches the calibrated space to it, for use by downstream tools.")]
[CogDefaultToolInputTerminalAttribute(0, "InputImage", "InputImage")]
[CogDefaultToolOutputTerminalAttribute(0, "OutputImage", "OutputImage")]
[CogDocRemarksAttribute(@"<include file='CognexCalibFix.merged.xml' path='//interface[@name=""ICogCalibCheckerboardTool""]/CONTENT' />")]
[System.ComponentModel.Editor("Cognex.VisionPro.CalibFix.CogCalibCheckerboardEditV2, Cognex.VisionPro.CalibFix.Controls " +
	", Version=91.0.0.0 " +
	", Culture=neutral" +
	", PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, " +
	"Culture=neutral, PublicKeyToken=b77a5c561934e089")]
public partial class CogCalibCheckerboardTool : CogToolBase, IDaltaVanInternal, IDisposable
{
	[CogDocNoneAttribute()]
	protected new static ccComFactory __factory;
	[NonSerializedAttribute()]
	[CogDocNoneAttribute()]
	unsafe protected new global::ICogCalibCheckerboardTool_Disp* __com;
	[CogDocNoneAttribute()]
	unsafe protected new bool __disposed;
	[CogDocNoneAttribute()]
	protected new static ICogComanagedCreator Creator;
	/// <summary>
	/// Sf0 equals SfLastRunRecordEnable, the lowest flag declared here. The flags run from 0x20 to
	/// 0x800, one distinct bit each, so several can be ORed into one Changed event. For example, a
	/// change to both InputImage and OutputImage gives 0x100 | 0x800 = 0x900.
	/// </summary>
	private const long Sf0 = 0x20;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
	public const long SfLastRunRecordEnable = 0x20;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
	public const long SfLastRunRecordDiagEnable = 0x40;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
	public const long SfCurrentRecordEnable = 0x80;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
	public const long SfInputImage = 0x100;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Calibration may have changed.")]
	public const long SfCalibration = 0x200;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.")]
	public const long SfRunParams = 0x400;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImage may have changed.")]
	public const long SfOutputImage = 0x800;
	private static long forceInit = 0;

	/// <summary>
	/// The disposed check comes first, so a disposed wrapper never creates a native object.
	/// __factory is asked for a new instance only while __com is null, and later calls return the
	/// existing pointer.
	/// </summary>
	[CogDocNoneAttribute()]
	internal unsafe virtual global::ICogCalibCheckerboardTool_Disp* GetOrCreateCom()
	{
		if ((__disposed))
			{
				throw (new System.ObjectDisposedException(@"CogCalibCheckerboardTool"));
			}
		if ((__com == null))
		{
			attachCom((global::ICogCalibCheckerboardTool_Disp*)__factory.CreateInstance());
		}
		return __com;
	}

	/// <summary>
	/// The base constructor reads its data first, then Module1.js receives the native pointer
	/// (created here) with the same info and context. b stays false if anything throws, so the
	/// finally block disposes the base part before the exception leaves the constructor.
	/// </summary>
	unsafe private CogCalibCheckerboardTool(SerializationInfo info, StreamingContext context) : base(info, context)
	{
		bool b=false;
		try
		{
			global::Module1.js((global::IUnknown*)GetOrCreateCom(), info, context);
			// KeepAlive keeps this object reachable until the native call has returned, so a
			// finalizer cannot release the native object while its raw pointer is still in use.
			GC.KeepAlive(this);
			b=true;
		}
		finally
		{
			if (!(b))
			{
				base.Dispose(true);
			}
		}
	}

	[CogDocSummaryAttribute("Constructs a new instance of this class.")]
	public CogCalibCheckerboardTool() : base()
	{
	}

	/// <summary>
	/// Adopts an existing native pointer through SetImpl. If SetImpl throws, b is still false and
	/// the base part is disposed before the exception propagates.
	/// </summary>
	[CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
	public CogCalibCheckerboardTool(System.IntPtr impl)
	{
		bool b=false;
		try
		{
			this.SetImpl(impl);
			b=true;
		}
		finally
		{
			if (!(b))
			{
				base.Dispose(true);
			}
		}
	}

	/// <summary>
	/// Hands out the raw native pointer, creating the native object first if none exists yet.
	/// </summary>
	[CogDocNoneAttribute()]
	unsafe System.IntPtr IDaltaVanInternal.GetImpl()
	{
		System.IntPtr t=new System.IntPtr((void*)GetOrCreateCom());
		return t;
	}

	/// <summary>
	/// Base data is written before native state, the same order in which the deserializing
	/// constructor reads it back.
	/// </summary>
	unsafe protected override void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		base.GetObjectData(info, context);
		global::Module1.jr((global::IUnknown*)GetOrCreateCom(), info, context);
		GC.KeepAlive(this);
	}

	/// <summary>
	/// Builds the copy by passing this instance to another constructor of this class.
	/// </summary>
	[CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
	protected override object Clone()
	{
		return new CogCalibCheckerboardTool(this);
	}

	#region Interface ICogToolBase

	/// <summary>
	/// Hands the native pointer and the new record to CogComanagedToolUtility.CreateCurrentRecord.
	/// KeepAlive then holds this object until that call has returned.
	/// </summary>
	unsafe protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
	{
		System.IntPtr t=new System.IntPtr((void*)GetOrCreateCom());
		Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateCurrentRecord(t, newRecord);
		GC.KeepAlive(this);
	}

	/// <summary>
	/// Works like InternalCreateCurrentRecord, but calls CreateLastRunRecord with the native
	/// pointer.
	/// </summary>
	unsafe protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
	{
		System.IntPtr t=new System.IntPtr((void*)GetOrCreateCom());
		Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateLastRunRecord(t, newRecord);
		GC.KeepAlive(this);
	}
	#endregion

	[CogDocNoneAttribute()]
	unsafe protected override CogToolResultConstants InternalRun(ref string message)
	{
		return ((CogToolResultConstants)(-1));
	}

	#region IDisposable Members
	[CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
	private void Destroy()
	{
		re();
	}

	/// <summary>
	/// The attribute lets this method observe corrupted-state exceptions such as native access
	/// violations. With A_0 true the release runs through Destroy; with A_0 false it calls re()
	/// directly. Both paths end in base.Dispose with the same flag, and the finally blocks make
	/// that happen even if the release throws.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	unsafe protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
	{
		if ((A_0))
		{
			try
			{
				Destroy();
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
				re();
			}
			finally
			{
				base.Dispose(false);
			}
		}
	}
	#endregion

	/// <summary>
	/// Wraps a native pointer in a new managed instance and returns a normal GCHandle to it as an
	/// IntPtr. The handle keeps the instance alive until whoever receives it frees the handle.
	/// </summary>
	[CogDocNoneAttribute()]
	new protected class CreatorClass : ICogComanagedCreator
	{
		unsafe public virtual System.IntPtr CreateInstance(System.IntPtr impl)
		{
			return ((System.IntPtr)GCHandle.Alloc(new CogCalibCheckerboardTool(impl)));
		}
	}
}
}

/*
 * Wraps a native tool object in a managed CogToolBase subclass and declares its terminals through
 * attributes: InputImage, SegmentA and SegmentB in, the output segment and its line out.
 * GetComPointer creates the native object on first use through the static factory, and
 * serialization, record creation and GetImpl all reach it through that method. The output color,
 * line width and line style live only in managed fields. Constructors and failed deserialization
 * give them defaults, and their setters raise Changed with a bit for each property. Dispose calls
 * qf and then the base Dispose.
 */
using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{

[System.Serializable]
[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminal(0,"InputImage","InputImage")]
[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminal(0,"GetOutputSegment()","GetOutputSegment()")]
[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminal(1,"GetOutputSegment().CreateLine()","GetOutputSegment().CreateLine()")]
[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminal(1,"SegmentA","SegmentA")]
[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminal(2,"SegmentB","SegmentB")]
[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Tool that creates a line segment by averaging two given line segments.")]
[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//interface[@name=\"ICogCreateSegmentAvgSegsTool\"]/CONTENT' />")]
[System.ComponentModel.Editor("Cognex.VisionPro.Dimensioning.CogCreateSegmentAvgSegsEditV2, Cognex.VisionPro.Dimensioning.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505","System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
public partial class CogCreateSegmentAvgSegsTool : CogToolBase , System.IDisposable, ICogDrawingStyle, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal
{
	#pragma warning disable 0109
	/// <summary>
	/// This is the static factory GetComPointer uses when no native object is attached yet. Because
	/// it is static, one factory is shared by all instances of this class.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
	protected static new Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
	#pragma warning restore 0109
	/// <summary>
	/// NonSerialized because a raw pointer has no meaning outside this process; a deserialized
	/// instance gets its pointer again through GetComPointer.
	/// </summary>
	[field: NonSerialized]
	[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
	#pragma warning disable 0109
	protected unsafe new global::ICogCreateSegmentAvgSegsTool_Disp* __com;
	#pragma warning restore 0109
	/// <summary>
	/// GetComPointer checks this flag first, so once it is true any access to the native object
	/// through that method throws ObjectDisposedException instead of creating a new one.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
	#pragma warning disable 0109
	protected new bool __disposed;
	#pragma warning restore 0109
	[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
	#pragma warning disable 0109
	protected  static new Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
	#pragma warning restore 0109
	/// <summary>
	/// Base value for this class's own change bits. Shifting 32 left by 4 to 9 gives 512 up to
	/// 16384, which sit just above SfInputImage (256, which is 32 &lt;&lt; 3), so the new bits
	/// never overlap the inherited ones.
	/// </summary>
	private const long Sf0 = 32;

	/// <summary>
	/// These three drawing settings are kept only here, on the managed side; the constructors,
	/// SetDefaultProps and ExtraDotNetCopyCtor set them.
	/// </summary>
	private CogColorConstants mOutputColor;
	private int mOutputLineWidthInScreenPixels;
	private CogGraphicLineStyleConstants mOutputLineStyle;

	[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
	#pragma warning disable 0109
	internal  virtual new unsafe global::ICogCreateSegmentAvgSegsTool_Disp*  GetComPointer()
	#pragma warning restore 0109
	{
		// The disposed check comes before the lazy creation, so a disposed tool cannot quietly get
		// a fresh native object.
		if (__disposed)
			throw new System.ObjectDisposedException("CogCreateSegmentAvgSegsTool");
		// Lazy creation: the first call makes and attaches a native instance, and later calls
		// return the same pointer.
		if (__com == (global::ICogCreateSegmentAvgSegsTool_Disp*) 0)
			attachCom((global::ICogCreateSegmentAvgSegsTool_Disp*) __factory.CreateInstance());
		return __com;
	}

	/// <summary>
	/// The values 32, 64, 128 and 256 redeclare the base bits with new, so this class's bit list
	/// reads in order from 32 &lt;&lt; 0 to 32 &lt;&lt; 3.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
    public new const long SfLastRunRecordEnable = 32;

	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
    public new const long SfLastRunRecordDiagEnable = 64;

	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
    public new const long SfCurrentRecordEnable = 128;

	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
    public new const long SfInputImage = 256;

	/// <summary>
	/// 32 &lt;&lt; 4 = 512. SegmentB uses 1024 and GetOutputSegment 2048. Each is a single bit, so
	/// a mask such as 512 | 1024 = 1536 names both inputs at once.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SegmentA may have changed.")]
    public const long SfSegmentA = Sf0 << 4;

	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SegmentB may have changed.")]
    public const long SfSegmentB = Sf0 << 5;

	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GetOutputSegment may have changed.")]
    public const long SfGetOutputSegment = Sf0 << 6;

	/// <summary>
	/// 32 &lt;&lt; 7 = 4096. The width uses 8192 and the style 16384; the matching setters below
	/// pass these bits to OnChanged.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputColor may have been changed.")]
    public const long SfOutputColor = Sf0 << 7;

	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputLineWidthInScreenPixels may have been changed.")]
    public const long SfOutputLineWidthInScreenPixels = Sf0 << 8;

	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputLineStyle may have been changed.")]
    public const long SfOutputLineStyle = Sf0 << 9;
	static long forceInit;

	/// <summary>
	/// The order matters. Base state is restored first. GetComPointer then creates the native
	/// object, so Module1.jl receives a live pointer. The managed drawing fields are handled last.
	/// </summary>
	private unsafe CogCreateSegmentAvgSegsTool (System.Runtime.Serialization.SerializationInfo info,
			 System.Runtime.Serialization.StreamingContext context) : base(info,context)
	{
		bool succeeded = false;
		try {
			Module1.jl((global::IUnknown*)GetComPointer(),info,context);
			ExtraDotNetSerializationCtor(info,context);
			// Keeps this wrapper reachable until after the native calls. Otherwise its finalizer
			// could run Dispose(false) while the raw pointer is still in use.
			System.GC.KeepAlive(this);
			succeeded = true;
		}
		finally {
			// If any step threw, succeeded is still false and the partly built object is disposed.
			// The finally does not catch, so the exception still reaches the caller.
			if (!succeeded)
				base.Dispose(true);
		}
	}

	/// <summary>
	/// Leaves the native pointer unset, so the native object is made only on the first
	/// GetComPointer call.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
	public CogCreateSegmentAvgSegsTool ()
	{
		bool succeeded = false;
		try {
			ExtraDotNetCtor();
			succeeded = true;
		}
		finally {
			if (!succeeded)
				base.Dispose(true);
		}
	}

	/// <summary>
	/// SetImpl attaches the given pointer first. The drawing settings are then reset to Green, 1
	/// and Solid, not read from the native object.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
	public CogCreateSegmentAvgSegsTool (System.IntPtr impl)
	{
		bool succeeded = false;
		try {
			SetImpl(impl);
			ExtraDotNetCtor();
			succeeded = true;
		}
		finally {
			if (!succeeded)
				base.Dispose(true);
		}
	}

	/// <summary>
	/// Hands out the native pointer as an IntPtr. Because it goes through GetComPointer, it throws
	/// after disposal and creates the native object if none exists yet.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
	unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl ()
	{
		return (IntPtr) ((void*) GetComPointer());
	}

	/// <summary>
	/// Writes the base state first and then passes the native pointer to Module1.jk. This method
	/// does not write the three drawing fields.
	/// </summary>
	protected override unsafe void GetObjectData (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
		base.GetObjectData(info,context);
		Module1.jk((global::IUnknown*)GetComPointer(),info,context);
		System.GC.KeepAlive(this);
	}

	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
	protected override object Clone ()
	{
		// Builds the copy through the constructor that takes an instance of this class.
		return new CogCreateSegmentAvgSegsTool(this);
	}

	protected override unsafe void InternalCreateCurrentRecord (ICogRecord newRecord, int currentRecordEnable)
	{
		// Only the native pointer and the record are passed on; currentRecordEnable is not
		// forwarded here.
		CogComanagedToolUtility.CreateCurrentRecord((IntPtr) ((void*) GetComPointer()),newRecord);
		System.GC.KeepAlive(this);
	}

	protected override unsafe void InternalCreateLastRunRecord (ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
	{
		// lastRunRecordEnable and lastRunRecordDiagEnable are not forwarded; only the pointer and
		// the record go to the utility.
		CogComanagedToolUtility.CreateLastRunRecord((IntPtr) ((void*) GetComPointer()),newRecord);
		System.GC.KeepAlive(this);
	}

	[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
	protected override CogToolResultConstants InternalRun(ref string message)
	{
		return ((CogToolResultConstants) (-1));
	}

	/// <summary>
	/// Dispose(true) reaches qf through this method; Dispose(false) calls qf directly.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
    private void ReleaseResources ()
	{
		qf();
	}

	/// <summary>
	/// Both public constructors use this to give the drawing settings their defaults.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
	private void ExtraDotNetCtor ()
	{
		SetDefaultProps();
	}

	/// <summary>
	/// A null source falls back to the defaults, so copying from null gives Green, width 1 and
	/// Solid.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
	private void ExtraDotNetCopyCtor (CogCreateSegmentAvgSegsTool Other)
	{
		if (Other != null)
		{
			mOutputColor = Other.mOutputColor;
			mOutputLineWidthInScreenPixels = Other.mOutputLineWidthInScreenPixels;
			mOutputLineStyle = Other.mOutputLineStyle;
		}
		else 
		{
			SetDefaultProps();
		}
	}

    /// <summary>
    /// Probes the stream for an "mOutputColor" entry. A missing entry raises SerializationException
    /// and leads to the defaults. An entry that fails the type cast leads to the defaults too. The
    /// value read is not stored here.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
	private void ExtraDotNetSerializationCtor (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
	{
		// retVal becomes true only if GetValue returns. For example, a stream with no
		// "mOutputColor" entry throws SerializationException and ends with Green, 1 and Solid.
		bool retVal = false;
		try
		{
			object tempo = info.GetValue("mOutputColor",typeof(CogColorConstants));
			retVal = true;
		}
		catch (System.Runtime.Serialization.SerializationException)
		{
			retVal = false;
		}
		catch (System.InvalidCastException)
		{
			// A cast failure means the stored value cannot be used, so the defaults are applied.
			retVal = false;
		}
		catch (Exception)
		{
			// The catch-all turns any other failure into the defaults too, so probing never aborts
			// deserialization.
			retVal = false;
		}

		if(retVal == false)
			SetDefaultProps();
	}

	/// <summary>
	/// Assigns the fields directly instead of using the properties, so applying the defaults raises
	/// no Changed event.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
	private void SetDefaultProps ()
	{
		mOutputColor = CogColorConstants.Green;
		mOutputLineWidthInScreenPixels = 1;
		mOutputLineStyle = CogGraphicLineStyleConstants.Solid;
	}

	[Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("The output shape color.")]
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Gets or sets the color of the output shape.")]
	[Cognex.VisionPro.Implementation.Internal.CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed","Fires when this property changes.")]
	[CogFilterThreshold((CogFilterThresholdConstants) 50)]
    public virtual CogColorConstants OutputColor 
    {
		get
		{
			return mOutputColor;
		}
		set
		{
			// Assigning the current value does nothing; for example, setting Green on a Green tool
			// fires no event.
			if (mOutputColor != value)
			{
				mOutputColor = value;
				OnChanged(SfOutputColor);
			}
		}
	}

	[Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("The output shape line width.")]
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Gets or sets the line width of the output shape.")]
	[Cognex.VisionPro.Implementation.Internal.CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed","Fires when this property changes.")]
	[CogFilterThreshold((CogFilterThresholdConstants) 50)]
    public virtual int OutputLineWidthInScreenPixels 
    {
		get
		{
			return mOutputLineWidthInScreenPixels;
		}
		set
		{
			// There is no range check, so 0 or a negative width is stored and announced with bit
			// 8192 like any other value.
			if (mOutputLineWidthInScreenPixels != value)
			{
				mOutputLineWidthInScreenPixels = value;
				OnChanged(SfOutputLineWidthInScreenPixels);
			}
		}
	}

	[Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("The output shape line style.")]
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Gets or sets the line style of the output shape.")]
	[Cognex.VisionPro.Implementation.Internal.CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed","Fires when this property changes.")]
	[CogFilterThreshold((CogFilterThresholdConstants) 50)]
    public virtual CogGraphicLineStyleConstants OutputLineStyle 
    {
		get
		{
			return mOutputLineStyle;
		}
		set
		{
			// OnChanged runs only after the field is updated, so handlers that read
			// OutputLineStyle see the new value; the bit is 16384.
			if (mOutputLineStyle != value)
			{
				mOutputLineStyle = value;
				OnChanged(SfOutputLineStyle);
			}
		}
	}

	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	protected override void Dispose ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
	{
        // Both branches end in base.Dispose inside a finally, so base cleanup runs even if qf
        // throws, and the disposing flag is passed through unchanged.
        if (disposing)
		{
			try {
				ReleaseResources();
			}
			finally {
				base.Dispose(true);
			}
		}
		else
		{
			try {
				qf();
			}
			finally {
				base.Dispose(false);
			}
		}
	}

	/// <summary>
	/// CreateInstance wraps an existing native pointer in a new tool and returns a GCHandle to it
	/// as an IntPtr. The handle keeps the wrapper from being collected until whoever receives it
	/// frees the handle.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
	protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
	{
		public  virtual System.IntPtr CreateInstance (System.IntPtr impl)
		{
			return ((System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(new CogCreateSegmentAvgSegsTool(impl)));
		}
	}
}
}

using System;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Caliper
{
[Serializable()]
[CogDocSummaryAttribute("Class which contains the run parameters of a corner finder.")]
public class CogFindCorner : Cognex.VisionPro.Implementation.CogSerializableChangedEventBase
{
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by CaliperProjectionLength may have changed.
	/// </summary>
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CaliperProjectionLength may have changed.")]
	public const long SfCaliperProjectionLength = 0x00001;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by CaliperRunParams may have changed.
	/// </summary>
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CaliperRunParams may have changed.")]
	public const long SfCaliperRunParams = 0x00002;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by CaliperSearchDirection may have changed.
	/// </summary>
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CaliperSearchDirection may have changed.")]
	public const long SfCaliperSearchDirection = 0x00004;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by CaliperSearchLength may have changed.
	/// </summary>
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CaliperSearchLength may have changed.")]
	public const long SfCaliperSearchLength = 0x00008;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by DecrementNumToIgnore may have changed.
	/// </summary>
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DecrementNumToIgnore may have changed.")]
	public const long SfDecrementNumToIgnore = 0x00010;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by ExpectedLineSegmentA may have changed.
	/// </summary>
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ExpectedLineSegmentA may have changed.")]
	public const long SfExpectedLineSegmentA = 0x00020;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by ExpectedLineSegmentB may have changed.
	/// </summary>
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ExpectedLineSegmentB may have changed.")]
	public const long SfExpectedLineSegmentB = 0x00040;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by NumCalipers may have changed.
	/// </summary>
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by NumCalipers may have changed.")]
	public const long SfNumCalipers = 0x00080;
	/// <summary>
	/// This bit will be set in the EventArgs of a Changed event every time the value returned by NumToIgnore may have changed.
	/// </summary>
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by NumToIgnore may have changed.")]
	public const long SfNumToIgnore = 0x00100;

    /// <summary>
    /// First state bit free for derived classes, one past the highest bit above (0x00100 &lt;&lt; 1
    /// = 0x00200). Derived flags must start here so they never collide with the bits of this class.
    /// </summary>
    protected new const long SfNextSf = 0x00200;

#region Private Member Variables
	// The corner finder uses line calipers, hence we have two
	// CogFindLine's below.

	// corner can be thought of as intersection of these two lines
	private CogFindLine mFindLineA; 
	private CogFindLine mFindLineB; 
#endregion

#region ICogSerializable and constructors
	/// <summary>
	/// Handler subscriptions are made again here rather than stored, so a deserialized object keeps
	/// line B in step with line A just as a newly built one does.
	/// </summary>
	protected CogFindCorner(SerializationInfo info, StreamingContext ctxt)
		: base(info, ctxt)
	{
        mFindLineA.Changed += new CogChangedEventHandler(OnFindLineAChanged);
        mFindLineB.Changed += new CogChangedEventHandler(OnFindLineBChanged);
    }

	[CogDocSummary(@"Construct a deep copy of the supplied CogFindCorner object.")]
	[CogDocException("T:System.ArgumentNullException",
@"If pOther is NULL.")]
	[CogDocParamAttribute("pOther","The CogFindCorner object to be copied.")]
    public CogFindCorner(CogFindCorner pOther)
    {
        mFindLineA = null;
        mFindLineB = null;

        if (pOther == null) { throw new System.ArgumentNullException("CogFindCorner"); }
		// Each line is copied, so the new corner shares no CogFindLine with pOther. The handlers
		// below are attached to these copies, not to the lines of pOther.
		mFindLineA = new CogFindLine(pOther.mFindLineA); 
        if (mFindLineA == null) { throw new System.OutOfMemoryException("CogFindCorner"); }
		mFindLineB = new CogFindLine(pOther.mFindLineB); 
        if (mFindLineB == null) { throw new System.OutOfMemoryException("CogFindCorner"); }

        mFindLineA.Changed += new CogChangedEventHandler(OnFindLineAChanged);
        mFindLineB.Changed += new CogChangedEventHandler(OnFindLineBChanged);
    }

	[CogDocSummary(@"Construct a CogFindCorner object.")]
	public CogFindCorner()
	{
        mFindLineA = null;
        mFindLineB = null;

		mFindLineA = new CogFindLine();
        if (mFindLineA == null) { throw new System.OutOfMemoryException(); }

		mFindLineB = new CogFindLine();
        if (mFindLineB == null) { throw new System.OutOfMemoryException(); }
		// Line B gets its own default segment: a vertical segment 200 units long, from (275, 75)
		// to (275, 275). Line A keeps the CogFindLine default, so the two expected lines start out
		// apart.
		mFindLineB.ExpectedLineSegment.SetStartEnd(275, 75, 275, 275);

        // The rest of the defaults are OK.
        
        mFindLineA.Changed += new CogChangedEventHandler(OnFindLineAChanged);
        mFindLineB.Changed += new CogChangedEventHandler(OnFindLineBChanged);
	}
#endregion

#region Properties

	// Caliper length parallel to projection direction
	// all calipers are the same
    [CogDocSummaryAttribute(
@"The length of each caliper region along the caliper projection direction. Specified in units of the selected space of the input image.")]
    [CogDocException("T:System.ArgumentException",
@"If NewVal is less than or equal to zero.")]
	[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", 
@"Fires when this property changes.")]
    public double CaliperProjectionLength
    {
        get
        {
		    // Line A is the source for all shared settings. B mirrors A through
		    // OnFindLineAChanged.
		    return mFindLineA.CaliperProjectionLength;
        }
        set
        {
		    // Every shared setting is written to line A only. OnFindLineAChanged then copies it to
		    // line B, so the two finders never hold different values for long. A value that A
		    // rejects never reaches B.
		    mFindLineA.CaliperProjectionLength = value;
        }
    }


	// caliperRunParams are parameters for performing edge extraction
	// using the calipers
    [CogDocSummaryAttribute(
@"Parameters used to run the calipers")]
    [CogDocException("T:System.ArgumentException",
@"If NewVal is NULL.")]
	[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", 
@"Fires when this property changes.")]
	public CogCaliper CaliperRunParams
    {
        get
        {
		    return mFindLineA.CaliperRunParams;
        }
        set
        {
		    mFindLineA.CaliperRunParams = value;
        }
    }

	// Caliper search direction in which edge extraction takes place
    [CogDocSummaryAttribute(
@"Specifies the search direction of the caliper with respect to the tangent of the shape at the center of each caliper region. The default is PI/2 which indicates a search direction that is perpendicular to the tangent.")]
    [CogDocException("T:System.ArgumentException",
@"If NewVal is within 0.001 of either zero or +/- PI.")]
	[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", 
@"Fires when this property changes.")]
    public double CaliperSearchDirection
    {
        get
        {
		    return mFindLineA.CaliperSearchDirection;
        }
        set
        {
		    mFindLineA.CaliperSearchDirection = value;
        }
    }

	// Caliper length along search direction
    [CogDocSummaryAttribute(
@"The length of each caliper region along the caliper search direction. Specified in units of the selected space of the input image.")]
    [CogDocException("T:System.ArgumentException",
@"If NewVal is less than or equal to zero.")]
	[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", 
@"Fires when this property changes.")]
    public double CaliperSearchLength
    {
        get
        {
		    return mFindLineA.CaliperSearchLength;
        }
        set
        {
		    mFindLineA.CaliperSearchLength = value;
        }
    }


	// true = adjust numToIgnore if not enough points found
    [CogDocSummaryAttribute(
@"If DecrementNumToIgnore is true then the number of points ignored is actually (NumToIgnore - Number of calipers that found no edge).")]
	[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", 
@"Fires when this property changes.")]
    public bool DecrementNumToIgnore
    {
        get
        {
		    return mFindLineA.DecrementNumToIgnore;
        }
        set
        {
		    mFindLineA.DecrementNumToIgnore = value;
        }
    }

	// expectedlinesegment A is parallel to line A
    [CogDocException("T:System.ArgumentException",
@"If NewVal is NULL.")]
    [CogDocSummaryAttribute(
@"The expected line segment A which is used to position the calipers for finding the line A.")]
	[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", 
@"Fires when this property changes.")]
	public CogLineSegment ExpectedLineSegmentA
    {
        get
        {
		    return mFindLineA.ExpectedLineSegment;
        }
        set
        {
		    // The expected segments are the only per-line settings. This one goes to line A and is
		    // never copied to B.
		    mFindLineA.ExpectedLineSegment = value;
        }
    }


	// expectedlinesegment B is parallel to line B
    [CogDocException("T:System.ArgumentException",
@"If NewVal is NULL.")]
    [CogDocSummaryAttribute(
@"The expected line segment B which is used to position the calipers for finding the line B.")]
	[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", 
@"Fires when this property changes.")]
	public CogLineSegment ExpectedLineSegmentB
    {
        get
        {
		    return mFindLineB.ExpectedLineSegment;
        }
        set
        {
		    // Line B is written directly here. OnFindLineBChanged reports only this segment flag
		    // for B.
		    mFindLineB.ExpectedLineSegment = value;
        }
    }

	// number of calipers in each direction
    [CogDocSummaryAttribute(
@"Number of calipers used to find each line. NumCalipers - NumToIgnore must be greater than or equal to 2 (the minimum number of points required to find a line.")]
	[CogDocException("T:System.ArgumentException",
@"If NewVal - NumToIgnore is less than 2.")]
	[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", 
@"Fires when this property changes.")]
    public int NumCalipers
    {
        get
        {
		    return mFindLineA.NumCalipers;
        }
        set
        {
		    mFindLineA.NumCalipers = value;
        }
    }



	// ignored points
	[CogDocSummaryAttribute(
@"The number of points that will be ignored in the fitting operation. If DecrementNumToIgnore is true then the number of points ignored is actually (NumToIgnore - Number of calipers that found no edge). Note that this setter may modify NumCalipers to ensure that NumCalipers - NumToIgnore is greater than or equal to 2.")]
    [CogDocException("T:System.ArgumentException",
@"If NewVal is less than zero.")]
	[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", 
@"Fires when this property changes.")]
	public int NumToIgnore
    {
        get
        {
		    return mFindLineA.NumToIgnore;
        }
        set
        {
		    mFindLineA.NumToIgnore = value;
        }
    }
#endregion

#region Other Methods

    /// <summary>
    /// This returns the live instance, not a copy. Changes made through it fire the same handlers
    /// as changes made through this class.
    /// </summary>
    internal CogFindLine GetFindLineA()
    {
        System.Diagnostics.Debug.Assert(mFindLineA != null);
        return mFindLineA;
    }

    /// <summary>
    /// This returns the live instance. OnFindLineBChanged forwards only segment changes, so any
    /// other setting changed here on B is neither copied back to A nor reported.
    /// </summary>
    internal CogFindLine GetFindLineB()
    {
        System.Diagnostics.Debug.Assert(mFindLineB != null);
        return mFindLineB;
    }
 
       
#endregion
        
#region Private Members

   /// <summary>
   /// This keeps line B in step with line A. It copies every shared setting that A reports as
   /// changed and gathers the matching corner flags into one Changed event.
   /// </summary>
   private void OnFindLineAChanged(object sender, CogChangedEventArgs eventArgs)
    {
        // The state bits are read as CogFindLine flags, so events from any other sender type are
        // ignored.
        if (sender != null && 
            eventArgs != null && 
            sender is CogFindLine)
        {
            long flags;
            long localStateFlags;
            localStateFlags = eventArgs.StateFlags;

            flags = 0;  // flags to pass to OnChanged

            // The same object returned by A is assigned to B.
            if ((localStateFlags & CogFindLine.SfCaliperRunParams) != 0)
            {
                CogCaliper caliper;
                caliper = mFindLineA.CaliperRunParams;
                // set both run parameters in the Calipers Axis
                mFindLineB.CaliperRunParams = caliper; 
                
                flags = flags | SfCaliperRunParams;
            }
            if ((localStateFlags & CogFindLine.SfDecrementNumToIgnore) != 0)
            {
                bool isTrue;
                isTrue = mFindLineA.DecrementNumToIgnore;
                mFindLineB.DecrementNumToIgnore = isTrue;
                flags = flags | SfDecrementNumToIgnore;
            }
            // NumToIgnore is copied before NumCalipers, so B's new caliper count is checked
            // against B's new ignore count. Example: B ignores 3 and A goes to 1 ignored and 3
            // calipers. Copying the count first would test 3 - 3 = 0 against the minimum of 2.
            if ((localStateFlags & CogFindLine.SfNumToIgnore) != 0)
            {
                int number;
                number = mFindLineA.NumToIgnore;
                mFindLineB.NumToIgnore = number;
                flags = flags | SfNumToIgnore;
            }
            if ((localStateFlags & CogFindLine.SfNumCalipers) != 0)
            {
                int number;
                number = mFindLineA.NumCalipers;
		        mFindLineB.NumCalipers = number;
                flags = flags | SfNumCalipers;
            }
            // The segment is not copied, because each line keeps its own expected position. Only
            // the corner's A flag is raised.
            if ((localStateFlags & CogFindLine.SfExpectedLineSegment) != 0)
            {
                flags = flags | SfExpectedLineSegmentA;
            }

            if ((localStateFlags & CogFindLine.SfCaliperProjectionLength) != 0)
            {
                double projectionLength;
                projectionLength = mFindLineA.CaliperProjectionLength;
		        mFindLineB.CaliperProjectionLength = projectionLength;
                flags = flags | SfCaliperProjectionLength;
            }
            if ((localStateFlags & CogFindLine.SfCaliperSearchDirection) != 0)
            {
                double direction;
                direction = mFindLineA.CaliperSearchDirection;
		        mFindLineB.CaliperSearchDirection = direction;
                flags = flags | SfCaliperSearchDirection;
            }
            if ((localStateFlags & CogFindLine.SfCaliperSearchLength) != 0)
            {
                double searchLength;
                searchLength = mFindLineA.CaliperSearchLength;
		        mFindLineB.CaliperSearchLength = searchLength;
                flags = flags | SfCaliperSearchLength;
            }
            // The event is raised only when A reported at least one setting that the corner
            // tracks, so listeners never get an empty mask.
            if (flags != 0)
            {
                OnChanged(flags);
            }
        }
    }

    /// <summary>
    /// Only segment changes are forwarded for line B. Its other settings are copies made by
    /// OnFindLineAChanged, and A's handler has already reported them.
    /// </summary>
    private void OnFindLineBChanged(object sender, CogChangedEventArgs eventArgs)
    {
        if (sender != null && 
            eventArgs != null && 
            sender is CogFindLine)
        {
            long localStateFlags;
            localStateFlags = eventArgs.StateFlags;
            if ((localStateFlags & CogFindLine.SfExpectedLineSegment) != 0)
            {
                OnChanged(SfExpectedLineSegmentB);
            }
        }
    }
#endregion

} // end of class CogFindCorner
} // end of namespace

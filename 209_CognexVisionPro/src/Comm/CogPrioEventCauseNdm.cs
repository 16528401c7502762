using System;
using Cognex.VisionPro.Comm.Implementation.Internal;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Comm;

/// <summary>
/// Event Cause encapsulation of General Purpose Events (GPS) and <see cref="CogPrioNdmManager.Uuts"> UUT events.</see>
/// Instances of the CogPrioEventCauseNdm class can be assigned to a task's 
/// <see cref="CogPrioTask.EventCause"> EventCause property.</see>  This will cause
/// the indicate General Purpose Event or UUT event to interrupt <see cref="CogPrioManager">
/// IOInterrupt</see> in <see cref="CogPrioTask">task</see> <see cref="CogPrioTask.Execute">execution</see>.
/// </summary>
[Serializable]
public class CogPrioEventCauseNdm : CogPrioEventCauseBase
{
	/// <summary>
	/// No range checks exist on Signal or SignalIndex; any value is stored as given.
	/// </summary>
	private CogPrioNdmSignalConstants mSignal;
	private int mSignalIndex;
	private bool mRisingEdge;

	/// <summary><see cref="CogPrioEventCauseNdm"/> constructor</summary>
	public CogPrioEventCauseNdm()
		: base()
	{
		mSignal = CogPrioNdmSignalConstants.None;
		mSignalIndex = 0;
		// A parameterless instance triggers on the rising edge of no signal until Signal is set.
		mRisingEdge = true;
	}

	/// <summary><see cref="CogPrioEventCauseNdm"/> constructor</summary>
	/// <param name="signal"><see cref="CogPrioNdmSignalConstants">event signal</see></param>
	/// <param name="signalIndex"><see cref="CogPrioNdm.GetUutSignalCount">signal index</see></param>
	public CogPrioEventCauseNdm(CogPrioNdmSignalConstants signal, int signalIndex)
	{
		mSignal = signal;
		mSignalIndex = signalIndex;
		// The two-argument form always chooses the rising edge.
		mRisingEdge = true;
	}

	/// <summary><see cref="CogPrioEventCauseNdm"/> constructor</summary>
	/// <param name="signal"><see cref="CogPrioNdmSignalConstants">event signal</see></param>
	/// <param name="signalIndex"><see cref="CogPrioNdm.GetUutSignalCount">signal index</see></param>
	/// <param name="risingEdge">true to <see cref="CogPrioNdmUutSignalTransitionConstants.Rising">trigger</see> on rising edge of signal transition (from low to high), false to <see cref="CogPrioNdmUutSignalTransitionConstants.Falling"> trigger </see> on falling edge (from high to low)</param>
	public CogPrioEventCauseNdm(CogPrioNdmSignalConstants signal, int signalIndex, bool risingEdge)
	{
		mSignal = signal;
		mSignalIndex = signalIndex;
		mRisingEdge = risingEdge;
	}

#region Serialization
	/// <summary>
	/// Initializes a new instance of the CogPrioEventCauseNdm class with serialized data.
	/// </summary>
	protected CogPrioEventCauseNdm(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
	{
	}
#endregion

#region StateFlags
	/// <summary>
	/// Same 0x4 start as the other event causes, giving 0x4, 0x8 and 0x10 for the three properties.
	/// </summary>
	private const long Sf0 = 0x4;

	/// <summary>
	/// A constant containing a flag that indicates whether Signal has changed
	/// during unopened deserialization.
	/// </summary>
	public const long SfSignal = Sf0 << 0;
	/// <summary>
	/// A constant containing a flag that indicates whether SignalIndex has changed
	/// during unopened deserialization.
	/// </summary>
	public const long SfSignalIndex = Sf0 << 1;
	/// <summary>
	/// A constant containing a flag that indicates whether RisingEdge has changed
	/// during unopened deserialization.
	/// </summary>
	public const long SfRisingEdge = Sf0 << 2;

	/// <summary>
	/// A constant that defines the next derived class' state flag start value.
	/// </summary>
	protected const long SfNextSf = Sf0 << 3;
#endregion //StateFlags

	/// <summary>
	/// The <see cref="CogPrioNdmSignalConstants">signal</see> to cause an event interrupt.
	/// </summary>
	public CogPrioNdmSignalConstants Signal
	{
		get { return mSignal; }
		set
		{
			// Equality check keeps OnChanged from firing for repeated writes of the same value.
			if (mSignal != value)
			{
				mSignal = value;
				OnChanged(SfSignal);
			}
		}
	}
	/// <summary>
	/// The signal index associated with the Signal to cause an event interrupt.
	/// </summary>
	/// <seealso cref="CogPrioNdm.GetUutSignalCount"/>
	public int SignalIndex
	{
		get { return mSignalIndex; }
		set
		{
			if (mSignalIndex != value)
			{
				mSignalIndex = value;
				OnChanged(SfSignalIndex);
			}
		}
	}
	/// <summary>
	/// <see cref="CogPrioNdmUutSignalTransitionConstants.Rising"> True</see> to trigger on
	/// rising edge of signal transition (from low to high), <see
	/// cref="CogPrioNdmUutSignalTransitionConstants.Falling">false</see> to trigger on
	/// falling edge (from high to    low).
	/// </summary>
	public bool RisingEdge
	{
		get { return mRisingEdge; }
		set
		{
			if (mRisingEdge != value)
			{
				mRisingEdge = value;
				OnChanged(SfRisingEdge);
			}
		}
	}
}

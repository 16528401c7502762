/*
 * Holds the settings for a search over several patterns: a run mode, a score threshold that ends
 * sequential searches, two flags for overlaps and results across patterns, and one nested set of
 * single-pattern run parameters. Every accessor first checks the disposed flag. Every setter
 * validates its input and calls OnChanged with one bit flag only when the stored value actually
 * changes. Instances come from a default constructor, from a copy constructor that duplicates the
 * nested parameters, or from deserialization. Dispose drops the nested parameters and makes every
 * later property access throw.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.PMAlign
{
[Serializable]
[CogDocSummary("The CogPMAlignMultiRunParams class. This class holds a CogPMAlignRunParams in addition to the mutli-model run parameters.")]
public class CogPMAlignMultiRunParams : CogSerializableChangedEventBase, IDisposable
{
	private const long Sf0 = 1L;

	/// <summary>
	/// Each public Sf constant is a distinct power of two, so several can be combined in one
	/// Changed event. The setters pass the literal numbers rather than these names, so the
	/// constants and the OnChanged arguments must be kept in step by hand.
	/// </summary>
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RuntimeMode may have changed.")]
	public const long SfRuntimeMode = 1L;

	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by StopSequentialThreshold may have changed.")]
	public const long SfStopSequentialThreshold = 2L;

	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by UseXYOverlapBetweenPatterns may have changed.")]
	public const long SfUseXYOverlapBetweenPatterns = 4L;

	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by UseXYOverlapBetweenPatterns may have changed.")]
	public const long SfReportResultsFromOnePatternOnly = 8L;

	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by PMAlignRunParams may have changed.")]
	public const long SfPMAlignRunParams = 16L;

	/// <summary>
	/// SfNextSf is the first free bit after the five used here, so a derived class can start its
	/// own flags at 32 without colliding with these.
	/// </summary>
	protected const long SfNextSf = 32L;

	/// <summary>
	/// Excluded from serialization, so a deserialized object always starts out not disposed,
	/// whatever the state of the object it was saved from.
	/// </summary>
	[NonSerialized]
	private bool mIsDisposed;

	private bool m_UseXYOverlapBetweenPatterns;

	private bool m_ReportResultsFromOnePatternOnly;

	private double m_StopSequentialThreshold;

	private CogPMAlignMultiRuntimeModeConstants m_RuntimeMode;

	/// <summary>
	/// The default constructor sets this non-null and the setter rejects null. It becomes null only
	/// through ReleaseResources, or when the copy constructor copies from a source whose field is
	/// null.
	/// </summary>
	private CogPMAlignRunParams m_pPMAlignRunParams;

	[CogDocValue("The default value is true.")]
	[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfUseXYOverlapBetweenPatterns state flag may be affected.")]
	[CogDocSummary("Gets or sets the UseXYOverlapBetweenPatterns Boolean. If true, the overlap value from the PMAlignRunParams is used to discard overlapping instances of different patterns. Otherwise, the overlap value is only used to discard overlapping instances of a single pattern.")]
	public bool UseXYOverlapBetweenPatterns
	{
		// U1 marshals the bool as a single byte for interop callers.
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("UseXYOverlapBetweenPatterns");
			}
			return m_UseXYOverlapBetweenPatterns;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("UseXYOverlapBetweenPatterns");
			}
			// Comparing before assigning means that setting the same value again raises no Changed
			// event.
			if (m_UseXYOverlapBetweenPatterns != value)
			{
				m_UseXYOverlapBetweenPatterns = value;
				OnChanged(4L);
			}
		}
	}

	[CogDocValue("The default value is false.")]
	[CogDocSummary("Gets or sets the ReportResultsFromOnePatternOnly Boolean.<para>For Sequential search <see cref=\"T:Cognex.VisionPro.PMAlign.CogPMAlignMultiRuntimeModeConstants\">Sequential</see></para><para>For SequentialMostRecentlySuccessful search <see cref=\"T:Cognex.VisionPro.PMAlign.CogPMAlignMultiRuntimeModeConstants\">SequentialMostRecentlySuccessful</see></para><para>For SequentialMostSuccessful search <see cref=\"T:Cognex.VisionPro.PMAlign.CogPMAlignMultiRuntimeModeConstants\">SequentialMostSuccessful</see></para><para>For Exhaustive search <see cref=\"T:Cognex.VisionPro.PMAlign.CogPMAlignMultiRuntimeModeConstants\">Exhaustive</see></para>")]
	[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfReportResultsFromOnePatternOnly state flag may be affected.")]
	public bool ReportResultsFromOnePatternOnly
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("ReportResultsFromOnePatternOnly");
			}
			return m_ReportResultsFromOnePatternOnly;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("ReportResultsFromOnePatternOnly");
			}
			if (m_ReportResultsFromOnePatternOnly != value)
			{
				m_ReportResultsFromOnePatternOnly = value;
				OnChanged(8L);
			}
		}
	}

	[CogDocSummary("Gets or sets the StopSequentialThreshold. This property is only used in Sequential search as one of the stopping condition criteria. Sequential searches will stop when the total number of found instances (with a score at or above this threshold) from a single pattern meets or exceeds the ApproximateNumberToFind. It does not alter the PatMax search algorithm. The value must be greater or equal to the AcceptThreshold otherwise a runtime error will be reported.")]
	[CogDocException("T:System.ArgumentOutOfRangeException", "If the value less than zero or greater than 1.")]
	[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfStopSequentialThreshold state flag may be affected.")]
	[CogDocValue("The default value is 0.5.")]
	public double StopSequentialThreshold
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("StopSequentialThreshold");
			}
			return m_StopSequentialThreshold;
		}
		set
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("StopSequentialThreshold");
			}
			// Both ends are inclusive, so 0.0 and 1.0 are stored, while -0.1 or 1.01 reaches the
			// throw below.
			if (!(value < 0.0) && !(value > 1.0))
			{
				if (m_StopSequentialThreshold != value)
				{
					m_StopSequentialThreshold = value;
					OnChanged(2L);
				}
				return;
			}
			throw new ArgumentOutOfRangeException("value");
		}
	}

	[CogDocSummary("Gets or sets the runtime mode.")]
	[CogDocValue("The default value is Sequential.")]
	[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfRuntimeMode state flag may be affected.")]
	[CogDocException("T:System.ArgumentOutOfRangeException", "If the value is not a valid item.")]
	public CogPMAlignMultiRuntimeModeConstants RuntimeMode
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("RuntimeMode");
			}
			return m_RuntimeMode;
		}
		set
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("RuntimeMode");
			}
			// Only the four listed modes are accepted. Any other integer cast to the enum type
			// falls to the default branch and throws.
			switch (value)
			{
			case CogPMAlignMultiRuntimeModeConstants.Sequential:
			case CogPMAlignMultiRuntimeModeConstants.SequentialMostRecentlySuccessful:
			case CogPMAlignMultiRuntimeModeConstants.SequentialMostSuccessful:
			case CogPMAlignMultiRuntimeModeConstants.Exhaustive:
				if (m_RuntimeMode != value)
				{
					m_RuntimeMode = value;
					OnChanged(1L);
				}
				break;
			default:
				throw new ArgumentOutOfRangeException("value");
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.AlwaysShow)]
	[CogDocSummary("Gets or sets the PMAlignRunParams.")]
	[CogDocException("T:System.ArgumentNullException", "If the value is null.")]
	[CogDocValue("The default is a default constructed CogPMAlignRunParams.")]
	[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfPMAlignRunParams state flag may be affected.")]
	public CogPMAlignRunParams PMAlignRunParams
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("PMAlignRunParams");
			}
			return m_pPMAlignRunParams;
		}
		set
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("PMAlignRunParams");
			}
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
			// The comparison is by reference. Assigning a different object with identical settings
			// still raises Changed, while changing the contents of the current object raises
			// nothing here.
			if (!ReferenceEquals(value, m_pPMAlignRunParams))
			{
				m_pPMAlignRunParams = value;
				OnChanged(16L);
			}
		}
	}

	[CogDocParam("Info", "The standard SerializationInfo argument.")]
	[CogDocParam("Ctxt", "The standard StreamingContext argument.")]
	[CogDocSummary("Serialization constructor for CogPMAlignMutliRunParams object.")]
	protected CogPMAlignMultiRunParams(SerializationInfo Info, StreamingContext Ctxt)
		: base(Info, Ctxt)
	{
		// Only the disposed flag is set in this constructor body; it receives no other field
		// values here.
		mIsDisposed = false;
	}

	[CogDocSummary("Constructs a deep copy of the supplied CogPMAlignMultiRunParams object.")]
	[CogDocException("T:System.ArgumentNullException", "If the supplied argument is null or if the supplied object has been disposed.")]
	[CogDocParam("other", "The CogPMAlignMultiRunParams object to be copied. May not be null.")]
	public CogPMAlignMultiRunParams(CogPMAlignMultiRunParams Other)
	{
		mIsDisposed = false;
		if (Other == null)
		{
			throw new ArgumentNullException("other");
		}
		if (Other.mIsDisposed)
		{
			throw new ArgumentNullException("other");
		}
		// HasChanged is copied first, before the property setters below run.
		HasChanged = Other.HasChanged;
		CogPMAlignRunParams pPMAlignRunParams = Other.m_pPMAlignRunParams;
		// The nested parameters are duplicated through their own copy constructor rather than
		// shared, so later edits to one object's nested parameters do not reach the other. A null
		// source field stays null.
		if (pPMAlignRunParams != null)
		{
			m_pPMAlignRunParams = new CogPMAlignRunParams(pPMAlignRunParams);
		}
		// These assignments go through the public setters. They therefore repeat the range and
		// enum checks, and they call OnChanged wherever the copied value differs from the field's
		// initial zero or false value.
		RuntimeMode = Other.RuntimeMode;
		StopSequentialThreshold = Other.StopSequentialThreshold;
		UseXYOverlapBetweenPatterns = Other.UseXYOverlapBetweenPatterns;
		ReportResultsFromOnePatternOnly = Other.ReportResultsFromOnePatternOnly;
	}

	[CogDocSummary("Constructs a default CogPMAlignMultiRunParams object.")]
	public CogPMAlignMultiRunParams()
	{
		mIsDisposed = false;
		// Defaults: overlap is checked between patterns, results come from all patterns, the
		// threshold is 0.5, the mode is Sequential, and the nested parameters are a freshly
		// constructed object.
		m_UseXYOverlapBetweenPatterns = true;
		m_ReportResultsFromOnePatternOnly = false;
		m_StopSequentialThreshold = 0.5;
		m_RuntimeMode = CogPMAlignMultiRuntimeModeConstants.Sequential;
		m_pPMAlignRunParams = new CogPMAlignRunParams();
	}

	/// <summary>
	/// After this runs, every property getter and setter throws ObjectDisposedException, and the
	/// copy constructor rejects this object as a source.
	/// </summary>
	private void ReleaseResources()
	{
		m_pPMAlignRunParams = null;
		mIsDisposed = true;
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// With disposing false nothing is released, because the only thing to release is a managed
		// reference.
		if (disposing)
		{
			ReleaseResources();
		}
	}

	/// <summary>
	/// Sealed, so derived classes extend cleanup by overriding Dispose(bool) instead. A second call
	/// simply repeats ReleaseResources.
	/// </summary>
	public sealed override void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}
}

/*
 * Declares optional capability contracts for image acquisition: master and slave fifos for
 * simultaneous acquisition, strobe enable and polarity, strobe delay, strobe pulse duration,
 * camera sync model, trigger model and edge, trigger filtering, and color white balance. Each
 * interface stands alone with no shared members or state, so one implementing type can expose any
 * combination of them, and a caller holding an ICogAcqFifo or other object must query for the
 * specific interface before using its members. Documentation is carried in CogDoc attributes, most
 * of which point by include path into a merged XML file keyed by interface name and vbname. Every
 * bool in these signatures is marshaled as a one-byte value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Internal;
using Cognex.VisionPro.Implementation.Internal;
namespace Cognex.VisionPro
{
	/// <summary>
	/// A fifo in simultaneous acquisition sits on one side of a master and slave relation: a master
	/// hands out slaves through CreateSlaveAcqFifo and lists them through GetSlaves, while a slave
	/// points back through Master, so code walking the group can start from either side.
	/// </summary>
	[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqSimultaneous\"]/CONTENT' />")]
	[CogDocSummaryAttribute("Interface for simultaneous acquisition.")]
	public interface ICogAcqSimultaneous
	{
		/// <summary>
		/// Master has only a getter, so this contract gives callers no way to attach a fifo to a
		/// different master; within this interface the relation is formed only by calling
		/// CreateSlaveAcqFifo.
		/// </summary>
		[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqSimultaneous\"]/function[@vbname=\"Master\"]/EVENTS' />")]
		[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqSimultaneous\"]/function[@vbname=\"Master\"]/CONTENT' />")]
		[CogDocSummaryAttribute("Returns the master acquisition fifo if this is a slave. Returns null if this is not a slave.")]
		[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqSimultaneous\"]/function[@vbname=\"Master\"]/ERROR_HRESULTS' />")]
		[CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqSimultaneous\"]/function[@vbname=\"Master\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		ICogAcqFifo Master
		{
			get;
		}

		/// <summary>
		/// autoPrepare is marshaled as a one-byte unsigned value rather than the default four-byte
		/// Win32 BOOL, so its width matches the bool properties elsewhere in this file. The result
		/// is typed as plain ICogAcqFifo, so reaching Master on the new slave means querying the
		/// returned object for ICogAcqSimultaneous first.
		/// </summary>
		[CogDocParamAttribute("autoPrepare", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqSimultaneous\"]/function[@vbname=\"CreateSlaveAcqFifo\"]/parameter[@name=\"AutoPrepare\"]/CONTENT' />")]
		[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqSimultaneous\"]/function[@vbname=\"CreateSlaveAcqFifo\"]/CONTENT' />")]
		[CogDocReturnsAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqSimultaneous\"]/function[@vbname=\"CreateSlaveAcqFifo\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocSummaryAttribute("Create a new slave fifo for simultaneous acquisition. The slave fifo will have the same video format as this fifo.")]
		[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqSimultaneous\"]/function[@vbname=\"CreateSlaveAcqFifo\"]/EVENTS' />")]
		[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqSimultaneous\"]/function[@vbname=\"CreateSlaveAcqFifo\"]/ERROR_HRESULTS' />")]
		ICogAcqFifo CreateSlaveAcqFifo([MarshalAs(UnmanagedType.U1)] bool autoPrepare);

		/// <summary>
		/// A method returning an array rather than a property, and each element is typed as plain
		/// ICogAcqFifo, so each slave must be queried for any other capability interface, including
		/// this one, before such members are used on it.
		/// </summary>
		[CogDocReturnsAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqSimultaneous\"]/function[@vbname=\"Slaves\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqSimultaneous\"]/function[@vbname=\"Slaves\"]/CONTENT' />")]
		[CogDocSummaryAttribute("Returns any slave acquisition fifos.")]
		[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqSimultaneous\"]/function[@vbname=\"Slaves\"]/ERROR_HRESULTS' />")]
		[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqSimultaneous\"]/function[@vbname=\"Slaves\"]/EVENTS' />")]
		ICogAcqFifo[] GetSlaves();
	}

	/// <summary>
	/// Groups the on/off switch, the support flag and the output polarity of a strobe; delay and
	/// pulse duration are separate interfaces, so a type implementing this one need not offer them.
	/// </summary>
	[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqStrobe\"]/CONTENT' />")]
	[CogDocSummaryAttribute("Interface for controlling a strobe light.")]
	public interface ICogAcqStrobe
	{
		[CogDocSummaryAttribute("Whether the strobe is enabled.")]
		[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqStrobe\"]/function[@vbname=\"StrobeEnabled\"]/EVENTS' />")]
		[CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqStrobe\"]/function[@vbname=\"StrobeEnabled\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqStrobe\"]/function[@vbname=\"StrobeEnabled\"]/CONTENT' />")]
		[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqStrobe\"]/function[@vbname=\"StrobeEnabled\"]/ERROR_HRESULTS' />")]
		bool StrobeEnabled
		{
			// The getter returns its bool as one byte (UnmanagedType.U1) instead of the default
			// four-byte BOOL; changing this would alter the width callers across interop read.
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			// The setter uses the same one-byte marshaling as the getter, so a value written and
			// then read back keeps the same size in both directions.
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		/// <summary>
		/// Read this before relying on StrobeEnabled: when it is false a write to StrobeEnabled is
		/// accepted but has no effect, so checking the written value is not enough to confirm the
		/// strobe state.
		/// </summary>
		[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqStrobe\"]/function[@vbname=\"StrobeEnabledSupported\"]/EVENTS' />")]
		[CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqStrobe\"]/function[@vbname=\"StrobeEnabledSupported\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocSummaryAttribute("Indicates whether the StrobeEnabled property is supported.  If StrobeEnabledSupported is false then changing StrobeEnabled has no effect.")]
		[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqStrobe\"]/function[@vbname=\"StrobeEnabledSupported\"]/CONTENT' />")]
		[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqStrobe\"]/function[@vbname=\"StrobeEnabledSupported\"]/ERROR_HRESULTS' />")]
		bool StrobeEnabledSupported
		{
			// Only a getter is declared, so callers can read whether the feature is supported but
			// have no member to change it.
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		/// <summary>
		/// True selects a high pulse and false a low one; being a bool, the property has no third
		/// or unset state, so there is always a polarity in force.
		/// </summary>
		[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqStrobe\"]/function[@vbname=\"StrobePulsePolarityHigh\"]/EVENTS' />")]
		[CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqStrobe\"]/function[@vbname=\"StrobePulsePolarityHigh\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocSummaryAttribute("Whether strobe pulse polarity is high (True) or low (False).")]
		[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqStrobe\"]/function[@vbname=\"StrobePulsePolarityHigh\"]/CONTENT' />")]
		[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqStrobe\"]/function[@vbname=\"StrobePulsePolarityHigh\"]/ERROR_HRESULTS' />")]
		bool StrobePulsePolarityHigh
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}
	}

	/// <summary>
	/// Kept apart from ICogAcqStrobe, so a type can offer a strobe delay without the enable and
	/// polarity members, and the reverse.
	/// </summary>
	[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqStrobeDelay\"]/CONTENT' />")]
	[CogDocSummaryAttribute("Interface for strobe delay.")]
	public interface ICogAcqStrobeDelay
	{
		/// <summary>
		/// A plain double with no marshaling attribute; the signature itself sets no range or unit,
		/// so limits come from the implementing type.
		/// </summary>
		[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqStrobeDelay\"]/function[@vbname=\"StrobeDelay\"]/EVENTS' />")]
		[CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqStrobeDelay\"]/function[@vbname=\"StrobeDelay\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqStrobeDelay\"]/function[@vbname=\"StrobeDelay\"]/CONTENT' />")]
		[CogDocSummaryAttribute("Get or set strobe delay.")]
		[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqStrobeDelay\"]/function[@vbname=\"StrobeDelay\"]/ERROR_HRESULTS' />")]
		double StrobeDelay
		{
			get;
			set;
		}
	}

	/// <summary>
	/// A separate interface from ICogAcqStrobe and ICogAcqStrobeDelay, so pulse length can be
	/// supported on its own.
	/// </summary>
	[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqStrobePulseDuration\"]/CONTENT' />")]
	[CogDocSummaryAttribute("Interface for controlling the strobe pulse duration.")]
	public interface ICogAcqStrobePulseDuration
	{
		/// <summary>
		/// Because 0 is reserved for the hardware's shortest pulse, a caller wanting the minimum
		/// writes 0 rather than guessing a small positive value, and code reading the property back
		/// must not take 0 to mean a pulse of zero length.
		/// </summary>
		[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqStrobePulseDuration\"]/function[@vbname=\"StrobePulseDuration\"]/EVENTS' />")]
		[CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqStrobePulseDuration\"]/function[@vbname=\"StrobePulseDuration\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqStrobePulseDuration\"]/function[@vbname=\"StrobePulseDuration\"]/CONTENT' />")]
		[CogDocSummaryAttribute("Reads or sets the strobe pulse duration. The special value of 0 indicates to use the shortest time supported by the hardware.")]
		[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqStrobePulseDuration\"]/function[@vbname=\"StrobePulseDuration\"]/ERROR_HRESULTS' />")]
		double StrobePulseDuration
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Exposes one enum-typed setting; the values it can take are those of
	/// CogAcqSyncModelConstants, which this interface does not restrict further.
	/// </summary>
	[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqSync\"]/CONTENT' />")]
	[CogDocSummaryAttribute("Interface for controlling the camera synchronization model.")]
	public interface ICogAcqSync
	{
		[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqSync\"]/function[@vbname=\"SyncModel\"]/CONTENT' />")]
		[CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqSync\"]/function[@vbname=\"SyncModel\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqSync\"]/function[@vbname=\"SyncModel\"]/EVENTS' />")]
		[CogDocSummaryAttribute("Reads or sets the camera synchronization model.")]
		[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqSync\"]/function[@vbname=\"SyncModel\"]/ERROR_HRESULTS' />")]
		CogAcqSyncModelConstants SyncModel
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Combines the trigger model with an enable switch and the active edge; filtering of trigger
	/// pulses lives in ICogAcqTriggerFilter instead.
	/// </summary>
	[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTrigger\"]/CONTENT' />")]
	[CogDocSummaryAttribute("Interface for controlling the triggering model of an acquisition fifo.")]
	public interface ICogAcqTrigger
	{
		/// <summary>
		/// Typed by the CogAcqTriggerModelConstants enum, so the choice of model is limited to that
		/// enum's members at compile time.
		/// </summary>
		[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTrigger\"]/function[@vbname=\"TriggerModel\"]/CONTENT' />")]
		[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTrigger\"]/function[@vbname=\"TriggerModel\"]/EVENTS' />")]
		[CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTrigger\"]/function[@vbname=\"TriggerModel\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTrigger\"]/function[@vbname=\"TriggerModel\"]/ERROR_HRESULTS' />")]
		[CogDocSummaryAttribute("Reads or sets the trigger model.")]
		CogAcqTriggerModelConstants TriggerModel
		{
			get;
			set;
		}

		/// <summary>
		/// Declared as its own property apart from TriggerModel, so in this contract the model and
		/// the enable state can be read and written independently of each other.
		/// </summary>
		[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTrigger\"]/function[@vbname=\"TriggerEnabled\"]/CONTENT' />")]
		[CogDocSummaryAttribute("Reads or sets whether triggers are enabled.")]
		[CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTrigger\"]/function[@vbname=\"TriggerEnabled\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTrigger\"]/function[@vbname=\"TriggerEnabled\"]/EVENTS' />")]
		[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTrigger\"]/function[@vbname=\"TriggerEnabled\"]/ERROR_HRESULTS' />")]
		bool TriggerEnabled
		{
			// One-byte marshaling on the getter, matching every other bool in this file.
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		/// <summary>
		/// True selects the low-to-high (rising) edge; since this is a bool, the only other setting
		/// is the opposite edge.
		/// </summary>
		[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTrigger\"]/function[@vbname=\"TriggerLowToHigh\"]/ERROR_HRESULTS' />")]
		[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTrigger\"]/function[@vbname=\"TriggerLowToHigh\"]/CONTENT' />")]
		[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTrigger\"]/function[@vbname=\"TriggerLowToHigh\"]/EVENTS' />")]
		[CogDocSummaryAttribute("Reads or sets whether triggers are a low to high transition.")]
		[CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTrigger\"]/function[@vbname=\"TriggerLowToHigh\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		bool TriggerLowToHigh
		{
			// One-byte return marshaling, the same as the setter below, so the value's width is
			// fixed in both directions.
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}
	}

	/// <summary>
	/// Collects timing rules for incoming triggers, all given in milliseconds by the summaries,
	/// plus whether missed triggers are reported.
	/// </summary>
	[CogDocSummaryAttribute("Interface for specifying a trigger filter.")]
	[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTriggerFilter\"]/CONTENT' />")]
	public interface ICogAcqTriggerFilter
	{
		/// <summary>
		/// The minimum width is measured in milliseconds, so a value of 0.5 describes a
		/// half-millisecond pulse.
		/// </summary>
		[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTriggerFilter\"]/function[@vbname=\"MinTriggerWidth\"]/CONTENT' />")]
		[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTriggerFilter\"]/function[@vbname=\"MinTriggerWidth\"]/ERROR_HRESULTS' />")]
		[CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTriggerFilter\"]/function[@vbname=\"MinTriggerWidth\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTriggerFilter\"]/function[@vbname=\"MinTriggerWidth\"]/EVENTS' />")]
		[CogDocSummaryAttribute("Get or set minimum trigger width in ms.")]
		double MinTriggerWidth
		{
			get;
			set;
		}

		/// <summary>
		/// Also in milliseconds; as a floor on the spacing of triggers it caps their rate, so a
		/// MinTriggerPeriod of 50 allows at most 1000 / 50 = 20 triggers per second.
		/// </summary>
		[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTriggerFilter\"]/function[@vbname=\"MinTriggerPeriod\"]/ERROR_HRESULTS' />")]
		[CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTriggerFilter\"]/function[@vbname=\"MinTriggerPeriod\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocSummaryAttribute("Get or set minimum time between triggers in ms.")]
		[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTriggerFilter\"]/function[@vbname=\"MinTriggerPeriod\"]/EVENTS' />")]
		[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTriggerFilter\"]/function[@vbname=\"MinTriggerPeriod\"]/CONTENT' />")]
		double MinTriggerPeriod
		{
			get;
			set;
		}

		/// <summary>
		/// Worked case: with TriggerDelay at 5, a trigger at time t is followed by the start of
		/// camera integration at t + 5 ms.
		/// </summary>
		[CogDocSummaryAttribute("Get or set period of time in milliseconds between trigger and start of camera integration.")]
		[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTriggerFilter\"]/function[@vbname=\"TriggerDelay\"]/EVENTS' />")]
		[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTriggerFilter\"]/function[@vbname=\"TriggerDelay\"]/CONTENT' />")]
		[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTriggerFilter\"]/function[@vbname=\"TriggerDelay\"]/ERROR_HRESULTS' />")]
		[CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTriggerFilter\"]/function[@vbname=\"TriggerDelay\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		double TriggerDelay
		{
			get;
			set;
		}

		/// <summary>
		/// The summary gives the default as true, so missed triggers are not reported unless a
		/// caller sets this to false; the setting concerns area scan acquisition.
		/// </summary>
		[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTriggerFilter\"]/function[@vbname=\"IgnoreMissedTrigger\"]/CONTENT' />")]
		[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTriggerFilter\"]/function[@vbname=\"IgnoreMissedTrigger\"]/ERROR_HRESULTS' />")]
		[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTriggerFilter\"]/function[@vbname=\"IgnoreMissedTrigger\"]/EVENTS' />")]
		[CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqTriggerFilter\"]/function[@vbname=\"IgnoreMissedTrigger\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocSummaryAttribute("Get or set whether isMissed acqfailure can be generated due to a missed trigger when performing acquisition using an area scan camera.  Default is true (missed triggers will not be reported).")]
		bool IgnoreMissedTrigger
		{
			// One-byte bool marshaling for the getter, the same as the setter below.
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}
	}

	/// <summary>
	/// Unlike the other interfaces in this file, its documentation is written inline in the
	/// attributes rather than pulled from the merged XML file; it holds the U and V gains and a
	/// one-shot automatic balance.
	/// </summary>
	[CogDocSummaryAttribute("Interface for setting the white balance of a color camera.")]
	public interface ICogAcqWhiteBalance
	{
		/// <summary>
		/// The exception attribute documents an ArgumentException for values below 0 or above 1.0,
		/// so the accepted range is 0 through 1.0 inclusive: 1.0 is allowed while 1.0001 or -0.1 is
		/// refused. The event attribute names ICogChangedEvent.Changed as raised when this gain
		/// changes.
		/// </summary>
		[CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when the UGain is changed.")]
		[CogDocExceptionAttribute("T:System.ArgumentException", "Value < 0 or Value > 1.0.")]
		[CogDocRemarksAttribute("As the U-gain increases, the image becomes more red. By adjusting the U- and V-gains, you can correct the color balance for different light sources.")]
		[CogDocSummaryAttribute("Gets or sets the gain of the U component in the YUV color model.")]
		double UGain
		{
			get;
			set;
		}

		/// <summary>
		/// Bound by the same documented range as UGain, 0 through 1.0 inclusive, with an
		/// ArgumentException for values outside it.
		/// </summary>
		[CogDocSummaryAttribute("Gets or sets the gain of the V component in the YUV color model.")]
		[CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when the UGain is changed.")]
		[CogDocExceptionAttribute("T:System.ArgumentException", "Value < 0 or Value > 1.0.")]
		[CogDocRemarksAttribute("As the V-gain increases, the image becomes more blue. By adjusting the U- and V-gains, you can correct the color balance for different light sources.")]
		double VGain
		{
			get;
			set;
		}

		/// <summary>
		/// Takes no arguments and returns nothing, and this interface has no member that reports
		/// whether the camera supports automatic white balance, so the signature alone does not
		/// tell a caller whether the call did anything.
		/// </summary>
		[CogDocSummaryAttribute("Sets the white balance automatically if the camera supports it.")]
		void AutoWhiteBalance();
	}
}

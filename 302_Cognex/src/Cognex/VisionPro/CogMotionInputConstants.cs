/*
 * Enumerates how a linescan acquisition gets its line timing: from a hardware encoder, from the
 * test encoder, or by a mode chosen through another setting. Later members either reuse the first
 * four values under other names or add the codes 4 to 6 after them.
 */
using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using System.Security.Permissions;

#pragma warning disable 1591

namespace Cognex.VisionPro
{
/// <summary>
/// The enum has no Flags attribute, so each value names a single mode and values are compared for
/// equality, not combined.
/// </summary>
[CogDocSummary("Enumeration of valid modes for a linescan encoder.")]
public enum CogMotionInputConstants
{
#region Constants
    [CogDocSummary("Linescan acquisition is performed using a real hardware encoder.  The relevant encoder inputs are: <see cref=\"M:Cognex.VisionPro.ICogAcqLineScan.SetStepsPerLine(System.Int32,System.Int32)\" />, <see cref=\"P:Cognex.VisionPro.ICogAcqLineScan.EncoderResolution\" />, and <see cref=\"P:Cognex.VisionPro.ICogAcqLineScan.DistancePerCycle\" />.")]
	Encoder=0,

    [CogDocSummary("Linescan acquisition is performed using the test encoder.  The frequency of the test encoder simulates a hardware encoder that is currently unavailable.  The relevant encoder inputs are: <see cref=\"M:Cognex.VisionPro.ICogAcqLineScan.SetStepsPerLine(System.Int32,System.Int32)\" />, <see cref=\"P:Cognex.VisionPro.ICogAcqLineScan.EncoderResolution\" />, <see cref=\"P:Cognex.VisionPro.ICogAcqLineScan.DistancePerCycle\" />, and <see cref=\"P:Cognex.VisionPro.ICogAcqLineScan.ExpectedMotionSpeed\" />.  If the physical motion is steady at the expected speed and the <see cref=\"P:Cognex.VisionPro.ICogAcqLineScan.DistancePerCycle\" /> setting is accurate, there should be little observable difference between real and simulated encoders.  You can switch between real and simulated encoder mode without changing any other encoder parameters.")]
	SimulatedEncoder=1,

    [CogDocSummary("Linescan acquisition is performed using the test encoder.  The frequency of the test encoder is computed from the inputs: <see cref=\"P:Cognex.VisionPro.ICogAcqLineScan.ExpectedDistancePerLine\" /> and <see cref=\"P:Cognex.VisionPro.ICogAcqLineScan.ExpectedMotionSpeed\" />.  This mode is intended for systems which have no hardware encoder.")]
	Encoderless=2,

    [CogDocSummary("Linescan acquisition is performed using either a hardware encoder or the test encoder, depending upon the setting of <see cref=\"P:Cognex.VisionPro.ICogAcqLineScan.TestEncoderEnabled\" />.  This mode is intended for hardware which does not support <see cref=\"P:Cognex.VisionPro.ICogAcqLineScan.MotionInput\" />.")]
	Legacy=3,

	// The names another release gives the simulated-encoder and encoderless (constant rate) modes.
	Simulated=SimulatedEncoder,
	/// <summary>
	/// Simulated shares 1 with SimulatedEncoder and ConstantRate shares 2 with Encoderless, so
	/// comparisons treat each pair as the same mode, a switch cannot list both names of a pair as
	/// separate cases, and Enum.GetName or ToString may return either name.
	/// </summary>
	ConstantRate=Encoderless,

    // the names 222's camera-setup wizard gives the motion inputs it tells apart
	None=4,
	/// <summary>
	/// None, Freerun and Internal take 4, 5 and 6, continuing after Legacy so they never collide
	/// with the four documented modes.
	/// </summary>
	Freerun=5,

	// The sensor's internal encoder input, as another release names it.
	Internal=6,
#endregion

}
}

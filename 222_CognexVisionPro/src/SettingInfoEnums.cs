/*
 * Defines integer codes for camera and acquisition settings, grouped in numeric ranges. Some
 * members take implicit consecutive values, so inserting or reordering members inside a run
 * changes the code of every member after it.
 */
using System;
using System.Xml.Serialization;

using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
  #region SettingInfoEnums


  [Serializable]
  public enum SettingInfoEnums
  {
    ckIUGain = 1021,
    ckIVGain = 1022,
    ckIAutoWhiteBalance = 1023,
    ckIStrobePulseDuration = 1005,
    /// <summary>
    /// Evaluates to 1007, leaving 1006 unassigned.
    /// </summary>
    ckIStrobeDelay = ckIStrobePulseDuration + 2,
    ckIEncoderResolution = 5008,
    /// <summary>
    /// Implicitly 5009, with the next two members at 5010 and 5011.
    /// </summary>
    ckIStartAcqOnEncoderCount,
    ckIIgnoreEncoderBetweenAcquires,
    ckIIgnoreTooFastEncoder,
    /// <summary>
    /// Starts a run counting up by one, ending at 8019 with ckIEnableUseSingleChannelEncoder.
    /// </summary>
    ckIDisableZeroCounterWhenTriggered = 8001,
    ckIDisableZeroCounter,
    ckIDisableCurrentEncoderCount,
    ckIDisableUseTestEncoder,
    ckIDisablePositiveTestEncoderDirection,
    ckIDisableEncoderTriggerEnabled,
    ckIDisableXEncoderTriggerEnabled,
    ckIDisableYEncoderTriggerEnabled,
    ckIDisableStepsPerLine,
    ckIDisableStep16thsPerLine,
    ckIDisableEncoderPort,
    ckIDisableNumEncoderPort,
    ckIDisableEncoderOffset,
    ckIDisablePositiveAcquireDirection,
    ckIDisableEncoderTriggerLatency,
    ckIExposureViaRegister,
    ckIStrobeDelayViaRegister,
    ckIStrobeDurationViaRegister,
    ckIEnableUseSingleChannelEncoder,
    ckIIgnoreMissedTrigger = 8022,
    ckITriggerDelay = 6002,

    ckIDisableTriggerPolarity = 8021,
    /// <summary>
    /// Evaluates to 8023, just past ckIIgnoreMissedTrigger at 8022.
    /// </summary>
    ckIDisableTriggerDelay = ckIDisableTriggerPolarity + 2,
  }
  #endregion

}

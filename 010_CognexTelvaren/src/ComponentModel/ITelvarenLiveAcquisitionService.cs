using System;

namespace Cognex.Telvaren.ComponentModel
{
  /// <summary>
  /// LiveAcquistion service
  /// </summary>
  ///
  /// This interface lets you check if Live Acquisition is available from within TELVAREN.  
  /// 
  /// Most systems may ignore this interface.
  /// It exists for systems that need to provide Live Acquisition to operators.
  public interface ITelvarenLiveAcquisitionService
  {
    /// <summary>
    /// Request state change of LiveAcquisition from on to off or vice-versa.
    /// </summary>
    TelvarenCondition LiveAcquisition { get; set; }

    /// <summary>
    /// Actual state is reported back in this property.
    /// </summary>
    event EventHandler LiveAcquisitionChanged;

    /// <summary>
    /// Enable or Disable Live Acquisition
    /// </summary>
    bool LiveAcquisitionEnabled { get; }

    /// <summary>
    /// Signals the state of LiveAcquisitionEnabled
    /// </summary>
    event EventHandler LiveAcquisitionEnabledChanged;

    /// <summary>
    /// Is Live Acquisition possible?  For example, a system that does not support Live Acquistion at all
    /// may expect this property to always return false, and may or may not ever Signal LiveAcquisitionPossibleChanged.
    /// </summary>
    bool LiveAcquisitionPossible { get; }
    /// <summary>
    /// A system may never raise this, so read LiveAcquisitionPossible directly instead of waiting
    /// for the event. Setting LiveAcquisition is only a request; read the actual state after
    /// LiveAcquisitionChanged.
    /// </summary>
    event EventHandler LiveAcquisitionPossibleChanged;
  }
}

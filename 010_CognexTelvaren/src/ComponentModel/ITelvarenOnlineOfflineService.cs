using System;

namespace Cognex.Telvaren.ComponentModel
{
  /// <summary>
  /// OnlineOffline service.  Supported in SL only.
  /// PC bases systems would require PLC implementation to provide the functions of this service.
  /// </summary>
  /// 
  /// This interface lets an operator force a system online or offline using the SmartLinkConnect
  /// interface.  This may be useful for systems that have additional operator interface display devices
  /// besides the SmartLink device, or for systems that have other hardware interlocks that force a 
  /// system to go OFFLINE.  SoftOnline may also be used to soft-lock out the display device or allow the
  /// operator manual control of the system.
  /// 
  /// Pause is a software action that is part of the result queue, and not part of the service interface.
  /// 
  /// When implemented and the OnlineOffline/SoftOnline system interface is present in an OpInterface, 
  /// the OIT Alarm will be programmed to trigger when SoftOnline is FALSE.
  public interface ITelvarenOnlineOfflineService
  {
    /// <summary>
    /// An TelvarenCondition, not a bool, so besides True and False it can hold None or Both.
    /// </summary>
    TelvarenCondition IsOnline { get; }
    /// <summary>
    /// IsOnline is read-only and reports the system, while SoftOnline is the operator's settable
    /// request; interlocks can force the system offline, so the two can disagree.
    /// </summary>
    event EventHandler IsOnlineChanged;

    /// <summary>
    /// Set the online state of the system
    /// </summary>
    TelvarenCondition SoftOnline { get; set; }

    /// <summary>
    /// Signals change in state of Online.
    /// </summary>
    event EventHandler SoftOnlineChanged;

    /// <summary>
    /// Is SoftOnline enabled?  Controls the state of the command buttons and the .NET
    /// OperatorInterface.  Use of SoftOnline could be dangerous if it is left in the disabled
    /// state because the system may end up running untethered.
    /// </summary>
    bool SoftOnlineEnabled { get; }
    /// <summary>
    /// Keep controls in step with this event, since leaving SoftOnline disabled can leave the
    /// system running untethered.
    /// </summary>
    event EventHandler SoftOnlineEnabledChanged;
  }
}

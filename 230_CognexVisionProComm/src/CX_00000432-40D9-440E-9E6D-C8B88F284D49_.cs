/*
 * Declares one event handler signature that takes a sender and typed event arguments.
 */
namespace Cognex.VisionPro.Comm {
  using System;
  using Cognex.VisionPro;

  public delegate void CogNdmProfinetConfigChangedEventHandler(Object sender, CogNdmProfinetConfigChangedEventArgs e);
}

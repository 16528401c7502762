/*
 * Declares three event handler signatures with the same sender-plus-arguments shape, each tied to
 * its own event argument type.
 */
namespace Cognex.VisionPro.Comm {
  using System;
  using Cognex.VisionPro;

  public delegate void CogNdmJobChangeRequestedEventHandler(Object sender, CogNdmJobChangeRequestedEventArgs e);
  public delegate void CogNdmNewUserDataEventHandler(Object sender, CogNdmNewUserDataEventArgs e);
  public delegate void CogNdmOfflineRequestedEventHandler(Object sender, CogNdmOfflineRequestedEventArgs e);
}

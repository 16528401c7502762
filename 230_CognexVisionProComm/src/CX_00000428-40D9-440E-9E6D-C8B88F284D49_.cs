/*
 * Declares two managed event handler signatures that take a sender and typed arguments, plus one
 * unsafe integer-returning callback that receives only raw pointers.
 */
namespace Cognex.VisionPro.Comm {
  using System;
  using Cognex.VisionPro;

  public delegate void CogCardStatusEventHandler(Object sender, CogCardStatusEventArgs e);
  public unsafe delegate Int32 CogCardStatusUnmanagedCallbackDelegate(void* userData, void* sender, global::csBoardErrorCallbackData_* data);
  public delegate void CogEthernetPortInterfaceUpEventHandler(Object sender, CogEthernetPortInterfaceUpEventArgs e);
}

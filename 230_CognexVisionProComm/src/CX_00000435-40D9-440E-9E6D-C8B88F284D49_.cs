/*
 * Declares an unsafe integer-returning callback that takes an untyped argument pointer and a
 * message pointer.
 */
namespace Cognex.VisionPro.Comm {
  using System;

  public unsafe delegate Int32 CogFfpUnmanagedCallbackDelegate(void* callbackArg, global::csFfpCallbackInfo_* message);
}

/*
 * Declares an unsafe callback type that returns an integer and takes an index, an event type and a
 * raw pointer.
 */
namespace Cognex.VisionPro.Comm {
  using System;

  public unsafe delegate Int32 CogEthernetMarshalledCallbackDelegate(Int32 index, global::ceNetConfigEventType_ eventType, void* userData);
}

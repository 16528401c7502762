/*
 * A tool result that carries a sequence number and a timestamp and is also reference counted.
 */
using System;

namespace Cognex.Telvaren.ComponentModel
{
  public interface ITelvarenTaskResult : ITelvarenToolResult, ITelvarenReferenceCount
  {
    long SequenceNumber { get; }
    DateTime Timestamp { get; }
  }
}

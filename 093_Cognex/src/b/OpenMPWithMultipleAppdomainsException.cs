/*
 * Exception type with a default constructor and a protected serialization constructor for
 * rebuilding serialized instances.
 */
using System;
using System.Runtime.Serialization;
#pragma warning disable 1591

namespace b
{

[Serializable]
internal class OpenMPWithMultipleAppdomainsException : Exception
{
  protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context) : base(info, context) {
  }
  public OpenMPWithMultipleAppdomainsException() {
  }
}
}
#pragma warning restore 1591

using System;

namespace Cognex.VisionPro.Implementation.Internal
{
/// <summary>
/// This attribute can applied to a tool to specify that the tool allocates its own terminal objects, and
/// should be treated specially when the C++ compiler produces a bullettool.  The generated tool will have
/// a NoBullet derivation instead of a Simple tools derivation, which require the terminal to be owned by the
/// tool base class.
/// </summary>
/// <remarks>
/// The word "bullet" comes about because Managed C++ opens the dll in reflection only mode and does not run
/// any static initializers.  For historical reasons the static initializer on tools will run when it is a
/// bullet tool.  This forced the initializers to do nothing so that it could be a bullettool in managed C++.
/// Howver this fails if the tool allocates its own terminal object.  If the tool has an attribute that
/// specifies that the terminals are allocated, then the Generator will create a simple does not inherit
/// from a tool base class.
/// </remarks>
[AttributeUsage(AttributeTargets.Class)]
  public class CogToolOwnsTerminalsAttribute : Attribute
    {
    /// <summary>
    /// Construct a tool definition attrbute.
    /// </summary>
    public CogToolOwnsTerminalsAttribute()
      {
      }
    }
}

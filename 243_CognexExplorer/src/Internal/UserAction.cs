/*
 * A serializable record of a user action: its name, display name, target names and string
 * arguments, each marked as a data member.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Cognex.Explorer.Internal;

[DataContract]
public class UserAction
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public UserAction()
    {
        // Arguments starts as an empty dictionary so callers can add entries at once, while the
        // names stay null until set.
        Arguments = new Dictionary<string, string>();
    }

    [DataMember]
    public string[]? TargetNames { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    [DataMember]
    public string? ActionName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    [DataMember]
    public string? ActionDisplayName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    [DataMember]
    public Dictionary<string, string> Arguments { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
}

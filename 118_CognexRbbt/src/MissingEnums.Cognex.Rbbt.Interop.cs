// The constants of the Cognex.Rbbt.Interop namespace that the callers of this part name and no part holds;
// only the members that they use.
using System;

namespace Cognex.Rbbt.Interop
{
    [Flags]
    public enum OverloadFlags
    {
    }
}

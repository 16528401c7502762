// The constants of the MivaNix.Implementation namespace that the callers of this part name and no part holds;
// only the members that they use.
using System;

namespace MivaNix.Implementation
{
    public enum ShapePolarityAdornmentConstants
    {
    }

    public enum ShapePolarityConstants
    {
    }
}

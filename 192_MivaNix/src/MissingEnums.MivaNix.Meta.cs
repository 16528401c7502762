// The constants of the MivaNix.Meta namespace that the callers of this part name and no part holds;
// only the members that they use.
using System;

namespace MivaNix.Meta
{
    public enum InvalidCastConstants
    {
    }
}

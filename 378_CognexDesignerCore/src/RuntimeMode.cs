using System;

namespace Cognex.Designer.Core
{
    public enum RuntimeMode
    {
        Manual,
        Automatic,
    }
}

/*
 * Flags enum with power-of-two values, so view modes combine with bitwise OR.
 */
using System;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl
{
    [Flags]
    public enum ResultViewMode
    {
        None = 0,
        History = 1,
        PredefinedTypes = 2,
        AllRegisteredTypes = 4,
        GeneralShortList = 8
    }
}

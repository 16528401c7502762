/*
 * Bit flags that classify located references so that several kinds can be combined.
 */
using System;

namespace Cognex.Designer.Scripting.IDE.Internal.Actions.FindReplace
{
    [Flags]
    public enum LocatedReferenceType
    {
        Tag = 1,
        Function = 2,
        Text = 4,

        /// <summary>
        /// Equals Tag | Function | Text, since 1 + 2 + 4 = 7.
        /// </summary>
        All = 7
    }
}

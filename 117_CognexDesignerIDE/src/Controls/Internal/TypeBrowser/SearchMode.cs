using System;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.IDE.Controls.Internal.TypeBrowser
{
    /// <summary>
    /// NotDefined has both flag bits set, so HasFlag(TypeSearch) and HasFlag(IncludeNamespace) both
    /// return true for it.
    /// </summary>
    [Flags]
    public enum SearchMode
    {
        /// <summary>The mode is not defined.</summary>
        NotDefined = 0x0003,
        /// <summary>
        /// Search is for a type and not needing include the full namespace
        /// </summary>
        TypeSearch = 0x0001,
        /// <summary>
        /// Seach has to start from the root to get the type (full name)
        /// </summary>
        IncludeNamespace = 0x0002
    }
}

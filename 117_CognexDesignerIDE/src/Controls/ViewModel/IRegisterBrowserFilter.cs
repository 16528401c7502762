/*
 * Exposes only getters; the Enable switches pick kinds of entries, while the other members narrow
 * by script language, text, zone, write access and data types.
 */
using System;

namespace Cognex.Designer.IDE.Controls.ViewModel
{
    /// <summary>
    /// Filter settings used when browsing registers.
    /// </summary>
    public interface IRegisterBrowserFilter
    {
        bool EnableTags { get; }

        bool EnableFunctions { get; }

        bool EnableScripts { get; }

        bool EnableEmptyScripts { get; }

        bool EnableWebPages { get; }

        string ScriptLanguageFilter { get; }

        /// <summary>
        /// A per-node predicate over tree node info providers.
        /// </summary>
        Func<ITreeNodeInfoProvider, bool> IncludeNode { get; }

        string FilterText { get; }

        string Zone { get; }

        bool FilterByWriteAccess { get; }

        Type FilterByToDataType { get; }

        Type FilterByFromDataType { get; }
    }
}

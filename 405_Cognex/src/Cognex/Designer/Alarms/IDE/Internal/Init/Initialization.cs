/*
 * Registers the alarm banner document provider with the document manager at startup; the
 * interface's Initialize only delegates to RunPrequisites, which always returns true.
 */
using System.Runtime.CompilerServices;

using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;

namespace Cognex.Designer.Alarms.IDE.Internal.Init
{
    public class Initialization : IInitialization
    {
        /// <summary>
        /// NoInlining keeps this method as its own call frame instead of being inlined into
        /// callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RunPrequisites()
        {
            DocumentManager.RegisterDocumentProvider(new AlarmBannerDocumentProvider());
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IInitialization.Initialize()
        {
            return RunPrequisites();
        }
    }
}

/*
 * Lists a handle's ancestors lazily, nearest parent first, ending at the root.
 */
using System.Collections.Generic;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
    internal static class HandleExtensions
    {
        public static IEnumerable<Handle> Ancestors(this Handle handle)
        {
            // The handle itself is never yielded.
            for (Handle parent = handle.Parent; parent != null; parent = parent.Parent)
            {
                yield return parent;
            }
        }
    }
}

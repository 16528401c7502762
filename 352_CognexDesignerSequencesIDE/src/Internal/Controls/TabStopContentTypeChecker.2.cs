/*
 * Decides whether a content type is supported by checking it against a fixed list of four rejected
 * view-model types.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
    using System;
    using System.Collections.Generic;
    using Views.ViewModel;

    internal class TabStopContentTypeChecker
    {
        private static readonly List<Type> IllegalTypes = new List<Type> {typeof(LinkLineViewModel), typeof(SequenceConcurrentBlocksViewModel), typeof(SequenceExecutionBreakViewModel), typeof(SequenceLinkViewModel)};

        public bool IsSupported(Type contentType)
        {
            // Matching is by exact type, so subclasses of listed view models count as supported.
            return !IllegalTypes.Contains(contentType);
        }
    }
}

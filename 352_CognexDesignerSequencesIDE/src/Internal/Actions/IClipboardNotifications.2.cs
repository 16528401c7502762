/*
 * Declares paired before and after callbacks around copying, cutting and pasting; copy and cut
 * receive blocks both times, while pasting first receives project content and afterwards the
 * pasted blocks.
 */
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Sequences.IDE.Internal.Actions
{
    public interface IClipboardNotifications
    {
        void Copying(IEnumerable<IBlock> blocks);
        void Copied(IEnumerable<IBlock> blocks);
        void Cutting(IEnumerable<IBlock> blocks);
        void Cut(IEnumerable<IBlock> blocks);
        void Pasting(IEnumerable<ProjectContent> projectComponents);
        void Pasted(IEnumerable<IBlock> blocks);
    }
}

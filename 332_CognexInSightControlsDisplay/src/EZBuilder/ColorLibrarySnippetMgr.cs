/*
 * Links color library snippets to the EasyBuilder framework: the generic base builds each snippet
 * through reflection, and this manager supplies only the single GUID it accepts and its index.
 */
using System;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public class ColorLibrarySnippetMgr : EasyBuilderSystemSnippetMgr<ColorLibrarySnippet>
    {
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return new Guid("0E5D5832-26A6-4883-84C1-11318DA7E22E");
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.ColorLibrarySnippetMgr;
            }
        }
    }
}

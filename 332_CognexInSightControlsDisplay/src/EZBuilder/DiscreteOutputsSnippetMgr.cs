/*
 * Links discrete output snippets to the EasyBuilder framework: the generic base builds each
 * snippet through reflection, and this manager supplies only the single GUID it accepts and its
 * index.
 */
using System;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public class DiscreteOutputsSnippetMgr : EasyBuilderSystemSnippetMgr<DiscreteOutputsSnippet>
    {
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return new Guid("7CFC6CAE-201A-4F80-B564-1ADF1B6ACDF7");
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.DiscreteOutputsSnippetMgr;
            }
        }
    }
}

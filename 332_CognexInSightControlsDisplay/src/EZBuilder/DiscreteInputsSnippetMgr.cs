/*
 * Links discrete input snippets to the EasyBuilder framework: the generic base builds each snippet
 * through reflection, and this manager supplies only the single GUID it accepts and its index.
 */
using System;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public class DiscreteInputsSnippetMgr : EasyBuilderSystemSnippetMgr<DiscreteInputsSnippet>
    {
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return new Guid("D13F0186-EA5A-43AB-B12E-8F081B07671B");
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.DiscreteInputsSnippetMgr;
            }
        }
    }
}

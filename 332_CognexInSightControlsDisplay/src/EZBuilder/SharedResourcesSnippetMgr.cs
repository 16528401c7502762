/*
 * Binds SharedResourcesSnippet to the generic snippet manager, which takes its identifying GUID
 * list and its manager index slot from the two overrides.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public class SharedResourcesSnippetMgr : EasyBuilderSystemSnippetMgr<SharedResourcesSnippet>
    {
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                // The sequence yields exactly one GUID.
                yield return new Guid("6B93D322-A34B-419C-853B-8EA8A918321F");
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.SharedResourcesSnippetMgr;
            }
        }
    }
}

using System;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Easy Build snippet manager for Plot World Origin.
    /// </summary>
    public class PlotWorldOriginSnippetMgr : EasyBuilderSystemSnippetMgr<PlotWorldOriginSnippet>
    {
        /// <summary>
        /// Get the guids associated with the named parameter.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return new Guid("09A6373A-C42A-455E-8726-AFB87189F2B7");
            }
        }

        /// <summary>
        /// Gets an index containing a tag and cell location pair used to enable EasyBuilder tracking of
        /// this tag.
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.PlotWorldOriginSnippetMgr; }
        }
    }
}

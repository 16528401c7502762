using System;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Easy Build snippet manager for Pass Fail Border.
    /// </summary>
    public class PassFailBorderSnippetMgr : EasyBuilderSystemSnippetMgr<PassFailBorderSnippet>
    {
        /// <summary>
        /// Get the guids associated with the named parameter.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return new Guid("029D724A-A5D5-4179-AD50-9A25CB5E807E");
            }
        }

        /// <summary>
        /// Gets an index containing a tag and cell location pair used to enable EasyBuilder tracking of
        /// this tag.
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.PassFailBorderSnippetMgr; }
        }
    }
}

using System;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Easy Build snippet manager for Train Font Library Name.
    /// </summary>
    public class TrainFontLibrarySnippetMgr : EasyBuilderSystemSnippetMgr<TrainFontLibrarySnippet>
    {
        /// <summary>
        /// Get the guids associated with the named parameter.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return new Guid("6B93D322-A34B-419C-853B-8EA8A918321F");
            }
        }

        /// <summary>
        /// Gets an index containing a tag and cell location pair used to enable EasyBuilder tracking of
        /// this tag.
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.TrainFontLibrarySnippetMgr; }
        }
    }
}

using System;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Easy Build snippet manager for WriteImage Ftp Settings.
    /// </summary>
    public class WriteFtpSettingsSnippetMgr : EasyBuilderSystemSnippetMgr<FtpSettingsSnippet>
    {
        /// <summary>
        /// Get the guids associated with the named parameter.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            // The identifier is fixed and must differ from every other manager's, or the lookup by
            // identifier becomes ambiguous.
            get
            {
                yield return new Guid("F9EB024B-97F5-4090-AAFF-5A4081719907");
            }
        }

        /// <summary>
        /// Gets an index containing a tag and cell location pair used to enable EasyBuilder tracking of
        /// this tag.
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            // This index must stay distinct from the one the image write manager uses, even though
            // both deal with the same transfer.
            get { return EasyBuilderSnippetMgrIndex.WriteFtpSettingsSnippetMgr; }
        }
    }
}

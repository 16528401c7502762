using System;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Easy Build snippet manager for WriteImage Ftp.
    /// </summary>
    public class WriteImageFtpSnippetMgr : EasyBuilderSystemSnippetMgr<FtpImageSnippet>
    {
        /// <summary>
        /// Get the guids associated with the named parameter.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            // The identifier is fixed; jobs that already carry it are matched by this value, so
            // changing it breaks recognition of existing snippets.
            get
            {
                yield return new Guid("1D829686-4104-496B-BFFC-01FF856E6E28");
            }
        }

        /// <summary>
        /// Gets an index containing a tag and cell location pair used to enable EasyBuilder tracking of
        /// this tag.
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            // Each manager returns its own index value; two managers sharing one would track the
            // same tag and cell slot.
            get { return EasyBuilderSnippetMgrIndex.WriteImageFtpSnippetMgr; }
        }
    }
}

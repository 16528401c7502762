/*
 * Ties FtpImageSnippet to the system snippet manager base by supplying its fixed
 * EasyBuilderSnippetMgrIndex slot and one hard-coded GUID.
 */
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public class FtpImageSnippetMgr : EasyBuilderSystemSnippetMgr<FtpImageSnippet>
    {
        #region Properties

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.FtpImageSnippetMgr;
            }
        }

        protected override IEnumerable<System.Guid> Guids
        {
            get
            {
                // Yields exactly one GUID. Because this is an iterator, a new Guid is parsed each
                // time the sequence is enumerated.
                yield return new System.Guid("1D829686-4104-496B-BFFC-01FF856E6E28");
            }
        }

        #endregion // Properties
    }
}

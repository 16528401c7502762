/*
 * Ties FtpSettingsSnippet to the system snippet manager base by supplying its own
 * EasyBuilderSnippetMgrIndex slot and one fixed GUID, distinct from the image manager's.
 */
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public class FtpSettingsSnippetMgr : EasyBuilderSystemSnippetMgr<FtpSettingsSnippet>
    {
        #region Properties

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.FtpSettingsSnippetMgr;
            }
        }

        protected override IEnumerable<System.Guid> Guids
        {
            get
            {
                // Yields exactly one GUID. Because this is an iterator, a new Guid is parsed on
                // every enumeration.
                yield return new System.Guid("F9EB024B-97F5-4090-AAFF-5A4081719907");
            }
        }

        #endregion // Properties
    }
}

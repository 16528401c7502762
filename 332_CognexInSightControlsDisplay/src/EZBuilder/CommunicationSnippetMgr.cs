/*
 * Manages communication snippets: the generic base builds them by reflection, and this manager
 * lists the GUIDs it accepts, its index and a version.
 */
using System;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public class CommunicationSnippetMgr : EasyBuilderSystemSnippetMgr<CommunicationSnippet>
    {
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return new Guid("F44037F6-C288-4AA4-8BAC-FC8E1010C136");
                // A second GUID, so IsSupported(Guid) matches either value.
                yield return new Guid("97A7162F-CA0F-40AE-A081-6CF7ACE58A58");
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.CommunicationSnippetMgr;
            }
        }

        /// <summary>
        /// Reports 4 instead of the base default of 5.
        /// </summary>
        protected override int Version
        {
            get
            {
                return 4;
            }
        }
    }
}

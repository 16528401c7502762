/*
 * Manages tool group snippets under the single GUID EzToolGuids.MathLogic.Group, and overrides
 * creation to call the three-argument EasyBuilderToolGroup constructor instead of the reflected
 * delegate.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public class EasyBuilderToolGroupMgr : EasyBuilderSystemSnippetMgr<EasyBuilderToolGroup>
    {
        internal static readonly Guid GuidValue = EzToolGuids.MathLogic.Group;

        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return GuidValue;
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.ToolGroup;
            }
        }

        public override EasyBuilderSnippet CreateSnippet(EasyBuilderSystem ezSystem, SolmetorCellRange cellRange)
        {
            // Passes the same GuidValue listed in Guids, so each group carries the GUID this
            // manager accepts.
            return new EasyBuilderToolGroup(ezSystem, cellRange, GuidValue);
        }
    }
}

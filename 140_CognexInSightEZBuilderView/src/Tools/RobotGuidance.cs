/*
 * Defines the Robot Guidance tool for EasyBuilder. The constructor passes a snippet file path, a
 * short name and a resource base name to RobotToolBase. The overrides then supply the tool's sort
 * order, localized texts, group, browse path, GUID, snippet index and icons. Each override returns
 * either a constant or a resource lookup.
 */
using System;
using System.Collections.Generic;
using System.Resources;

using Cognex.InSight.EZBuilderView;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class RobotGuidance : RobotToolBase
    {
        public RobotGuidance()
            : base(
                "EasyBuilder\\RobotGuidance.cxd",
                "Guidance",
                EZBuilderView.Resources.EZBuilderView.RobotGuidanceBaseName,
                true
            )
        {
        }

        public override int SortId
        {
            get { return 15100; }
        }

        public override string Instructions
        {
            get { return EZBuilderView.Resources.EZBuilderView.RobotGuidanceInstructions; }
        }

        public override string Description
        {
            get { return EZBuilderView.Resources.EZBuilderView.RobotGuidanceDescription; }
        }

        public override string[] Groups
        {
            get { return new string[] { EZBuilderView.Resources.EZBuilderView.MathAndLogicTools }; }
        }

        public override string Name
        {
            get { return EZBuilderView.Resources.EZBuilderView.RobotGuidance; }
        }

        public override string BrowseName
        {
            // The browse path is a fixed string, not a resource; "|" separates the group from the
            // tool name.
            get { return "Math & Logic Tools|Robot Guidance"; }
        }

        protected override IEnumerable<Guid> Guids
        {
            get
            {
                // The tool yields exactly one GUID.
                yield return Cognex.InSight.Internal.EzToolGuids.MathLogic.RobotGuidance;
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.RobotGuidance; }
        }

        public override System.Drawing.Bitmap GetBitmap(bool large)
        {
            return large ? Cognex.Explorer.IconResources.ezbv_computefx_32 : Cognex.Explorer.IconResources.ezbv_computefx_16;
        }

        public override System.Drawing.Bitmap GetGroupBitmap(bool large)
        {
            // The small icon is the math and logic group icon, while the large one comes from the
            // base class.
            return large ? base.GetGroupBitmap(large) : Cognex.Explorer.IconResources.ezbv_mthlgc_16;
        }
    }
}

/*
 * Registers a line fit entry in the Geometry group with its text, icons, GUID and sort position.
 * Availability depends on the GUID, on inspect-edge support and on the snippet file existing.
 * AddTool passes the snippet and the localized base name to the base class's DefineLine, and
 * CreateBackup refers to the same constant. The snippet path is defined once and read by the
 * availability check, the add and the backup.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using System.Drawing;
using Cognex.Explorer;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class InspectEdgeLineFit : InspectEdgeToolMgr, IEasyBuilderToolMgrConvert
    {
        private const string InspectEdgeSnippetFile = @"EasyBuilder\InspectEdgeLineFit.cxd";

        public override bool IsSupported
        {
            // All three checks must be true; && short-circuits, so the snippet file is looked for
            // only after the GUID and inspect-edge checks pass.
            get { return AreAnyGuidsEnabled(Guids) && InspectEdgeToolsSupported && SnippetFileExists(InspectEdgeSnippetFile); }
        }

        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Every family is accepted except InSightOnly and In8800.
            return family != EasyBuilderFamily.InSightOnly && family != EasyBuilderFamily.In8800;
        }

        public override string Instructions
        {
            get { return EZBuilderView.Resources.EZBuilderView.InspectEdgeLineFitInstructions; }
        }

        public override string Description
        {
            get { return EZBuilderView.Resources.EZBuilderView.InspectEdgeLineFitDescription; }
        }

        public override string[] Groups
        {
            get { return new[] { EZBuilderView.Resources.EZBuilderView.GeometryTools }; }
        }

        public override string Name
        {
            get { return EZBuilderView.Resources.EZBuilderView.InspectEdgeLineFitName; }
        }

        public override string BrowseName
        {
            // The browse path has two parts separated by '|': the category, then the entry name.
            get { return "Geometry Tools|Line Fit"; }
        }

        public override Bitmap GetBitmap(bool large)
        {
            if (!large)
            {
                return IconResources.ezbv_line_fit_16;
            }
            return IconResources.ezbv_line_fit_32;
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
            {
                return IconResources.visiontools_Geometry_16;
            }
            return IconResources.visiontools_Geometry_32;
        }

        protected override IEnumerable<Guid> Guids
        {
            // Only one GUID is yielded, so the GUID check in IsSupported depends on that GUID
            // alone.
            get { yield return EzToolGuids.Geometry.LineFit; }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.InspectEdgeLineFit; }
        }

        public override int SortId
        {
            // 20600 places this tool after circle fit at 20400 and before the bead tool at 20800.
            get { return 20600; }
        }

        public override void AddTool()
        {
            // The shape comes from the base class's DefineLine, fed with this tool's snippet and
            // localized base name.
            DefineLine(InspectEdgeSnippetFile, EZBuilderView.Resources.EZBuilderView.InspectEdgeLineFitBaseName);
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup uses the same snippet constant as AddTool and IsSupported.
            return new EasyBuilderToolBackup(EZSystem, tool, InspectEdgeSnippetFile);
        }
    }
}

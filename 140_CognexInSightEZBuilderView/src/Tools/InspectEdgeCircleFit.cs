/*
 * Registers a circle fit entry in the Geometry group with its text, icons, GUID and sort position.
 * Availability depends on the GUID, on inspect-edge support and on the snippet file existing.
 * AddTool passes the snippet and the localized base name to the base class's DefineAnnulus.
 * CreateBackup uses the same InspectEdgeSnippetFile constant, so renaming the snippet affects the
 * availability check, the add and the backup together.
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
    public class InspectEdgeCircleFit : InspectEdgeToolMgr, IEasyBuilderToolMgrConvert
    {
        private const string InspectEdgeSnippetFile = @"EasyBuilder\InspectEdgeCircleFit.cxd";

        public override bool IsSupported
        {
            // All three checks must be true; && short-circuits, so the file check runs only after
            // the GUID and inspect-edge checks pass.
            get { return AreAnyGuidsEnabled(Guids) && InspectEdgeToolsSupported && SnippetFileExists(InspectEdgeSnippetFile); }
        }

        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Every family is accepted except InSightOnly and In8800.
            return family != EasyBuilderFamily.InSightOnly && family != EasyBuilderFamily.In8800;
        }

        public override string Instructions
        {
            get { return EZBuilderView.Resources.EZBuilderView.InspectEdgeCircleFitInstructions; }
        }

        public override string Description
        {
            get { return EZBuilderView.Resources.EZBuilderView.InspectEdgeCircleFitDescription; }
        }

        public override string[] Groups
        {
            get { return new[] { EZBuilderView.Resources.EZBuilderView.GeometryTools }; }
        }

        public override string Name
        {
            get { return EZBuilderView.Resources.EZBuilderView.InspectEdgeCircleFitName; }
        }

        public override string BrowseName
        {
            // The browse path has two parts separated by '|': the category, then the entry name.
            get { return "Geometry Tools|Circle Fit"; }
        }

        public override Bitmap GetBitmap(bool large)
        {
            if (!large)
            {
                return IconResources.ezbv_circle_fit_16;
            }
            return IconResources.ezbv_circle_fit_32;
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
            get { yield return EzToolGuids.Geometry.CircleFit; }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.InspectEdgeCircleFit; }
        }

        public override int SortId
        {
            // 20400 puts this tool after min/max at 20200 and before line fit at 20600.
            get { return 20400; }
        }

        public override void AddTool()
        {
            // The user defines an annulus through DefineAnnulus, where the line fit and region
            // tools call DefineLine or DefineRegion instead.
            DefineAnnulus(InspectEdgeSnippetFile, EZBuilderView.Resources.EZBuilderView.InspectEdgeCircleFitBaseName);
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup uses the same snippet constant as AddTool and IsSupported.
            return new EasyBuilderToolBackup(EZSystem, tool, InspectEdgeSnippetFile);
        }
    }
}

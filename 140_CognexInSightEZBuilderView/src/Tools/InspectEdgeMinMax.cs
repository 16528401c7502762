/*
 * Registers a min/max points entry in the Measurement group with its text, icons, GUID and sort
 * position. Availability depends on the GUID, on inspect-edge support and on the snippet file
 * existing. AddTool gives the snippet and the localized base name to the base class's
 * DefineRegion. CreateBackup uses the same snippet path.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Tools
{
    using System.Drawing;
    using Cognex.Explorer;

    public class InspectEdgeMinMax : InspectEdgeToolMgr, IEasyBuilderToolMgrConvert
    {
        /// <summary>
        /// The snippet path is read by IsSupported, AddTool and CreateBackup, so all three follow
        /// any change to it.
        /// </summary>
        private static readonly string SnippetFile = @"EasyBuilder\InspectEdgeMinMax.cxd";

        public override bool IsSupported
        {
            // All three checks must be true; && short-circuits, so the file check runs only after
            // the GUID and inspect-edge checks pass.
            get { return AreAnyGuidsEnabled(Guids) && InspectEdgeToolsSupported && SnippetFileExists(SnippetFile); }
        }

        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Every family is accepted except InSightOnly and In8800.
            return family != EasyBuilderFamily.InSightOnly && family != EasyBuilderFamily.In8800;
        }

        public override int SortId
        {
            // 20200 puts this tool right after edge pair at 20100.
            get { return 20200; }
        }

        protected override IEnumerable<Guid> Guids
        {
            // Only one GUID is yielded, so the GUID check in IsSupported depends on that GUID
            // alone.
            get { yield return EzToolGuids.Measurement.MinMaxPoints; }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.InspectEdgeMinMax; }
        }

        public override string Description
        {
            get { return EZBuilderView.Resources.EZBuilderView.InspectEdgeMinMaxPointsDescription; }
        }

        public override string Instructions
        {
            get { return EZBuilderView.Resources.EZBuilderView.InspectEdgeMinMaxPointsInstructions; }
        }

        public override string Name
        {
            get { return EZBuilderView.Resources.EZBuilderView.InspectEdgeMinMaxPointsName; }
        }

        public override string BrowseName
        {
            get { return "Measurement Tools|Min/Max Points"; }
        }

        public override string[] Groups
        {
            get { return new[] { EZBuilderView.Resources.EZBuilderView.MeasurementTools }; }
        }

        public override Bitmap GetBitmap(bool large)
        {
            if (!large)
            {
                return IconResources.ezbv_max_min_16;
            }
            return IconResources.ezbv_max_min_32;
        }

        /// <summary>
        /// Only the small group icon comes from this class; for the large icon the call is handed
        /// to the base implementation with large set to true.
        /// </summary>
        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
            {
                return IconResources.ezbv_measure_16;
            }
            return base.GetGroupBitmap(true);
        }

        public override void AddTool()
        {
            // The user defines a region through DefineRegion, using this tool's snippet and
            // localized base name.
            DefineRegion(SnippetFile, EZBuilderView.Resources.EZBuilderView.InspectEdgeMinMaxPointsBaseName);
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }
    }
}

/*
 * Registers an edge pair entry in the Defect Detection group with its text, icons, GUID and sort
 * position. Unlike its siblings, it picks one of two snippet files from the connected sensor's
 * version. That choice is made again on every read of SnippetFile. As a result, IsSupported,
 * AddTool and CreateBackup each use whichever file matches the sensor version at the moment they
 * run.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using System.Drawing;
using Cognex.Explorer;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class InspectEdgePair : InspectEdgeToolMgr, IEasyBuilderToolMgrConvert
    {
        /// <summary>
        /// Version 4.6.0.0.0 or newer selects the 4_6 snippet, because CompareTo returning 0 also
        /// counts. For example, a 4.6.0.0.0 sensor gets InspectEdgePair4_6.cxd, while any version
        /// comparing lower gets InspectEdgePair.cxd.
        /// </summary>
        private string SnippetFile
        {
            get
            {
                if (EZSystem.InSight.Sensor.Version.CompareTo(new SolmetorHostVersion(4, 6, 0, 0, 0)) >= 0)
                {
                    return @"EasyBuilder\InspectEdgePair4_6.cxd";
                }
                return @"EasyBuilder\InspectEdgePair.cxd";
            }
        }

        public override bool IsSupported
        {
            // All three checks must be true; && short-circuits, so the version-dependent file
            // check runs only after the GUID and inspect-edge checks pass.
            get { return AreAnyGuidsEnabled(Guids) && InspectEdgeToolsSupported && SnippetFileExists(SnippetFile); }
        }

        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Every family is accepted except InSightOnly and In8800.
            return family != EasyBuilderFamily.InSightOnly && family != EasyBuilderFamily.In8800;
        }

        public override int SortId
        {
            // 20100 is the lowest sort key among the inspect-edge tools.
            get { return 20100; }
        }

        protected override IEnumerable<Guid> Guids
        {
            get { yield return EzToolGuids.DefectDetection.EdgePair; }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.InspectEdgePair; }
        }

        public override string Description
        {
            get { return EZBuilderView.Resources.EZBuilderView.InspectEdgePairDescription; }
        }

        public override string Instructions
        {
            get { return EZBuilderView.Resources.EZBuilderView.InspectEdgePairInstructions; }
        }

        public override string Name
        {
            get { return EZBuilderView.Resources.EZBuilderView.InspectEdgePairName; }
        }

        public override string BrowseName
        {
            get { return "Defect Detection Tools|Edge Pair"; }
        }

        public override string[] Groups
        {
            get { return new[] { EZBuilderView.Resources.EZBuilderView.DefectDetectionCategory }; }
        }

        public override Bitmap GetBitmap(bool large)
        {
            if (!large)
            {
                return IconResources.ezbv_edgepair_16;
            }
            return IconResources.ezbv_edgepair_32;
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
            {
                return IconResources.ezbv_defecttools_16;
            }

            return IconResources.ezbv_defecttools_32;
        }

        public override void AddTool()
        {
            // The region is defined with whichever snippet the current sensor version selects.
            DefineRegion(SnippetFile, EZBuilderView.Resources.EZBuilderView.InspectEdgePairBaseName);
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup reads SnippetFile again, so it names the snippet that matches the sensor
            // version when the backup is made.
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }
    }
}

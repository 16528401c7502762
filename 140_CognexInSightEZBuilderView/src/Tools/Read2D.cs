/*
 * Offers a Read 2D Code tool in the EasyBuilder browser and places a region from a snippet file
 * picked by the sensor's firmware version. SnippetFile is worked out again each time it is used:
 * IsSupported requires the picked file to exist, AddTool builds the region from it and
 * CreateBackup stores it with the tool. The other members return constant text, icons, group and
 * ordering values.
 */
using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class Read2D : MeasureRegion, IEasyBuilderToolMgrConvert
    {
        protected virtual string SnippetFile
        {
            get
            {
                // Each test is only a lower threshold, checked from highest to lowest, so the
                // result is the file for the highest threshold the version reaches. For example,
                // 4.9.0 fails 6.1.0 and 4.10.4 but passes 4.8.0, which gives Read2D_4_8.cxd. A
                // version below 4.7.0.0.89 falls through to the plain Read2D.cxd.
                var version = EZSystem.InSight.Sensor.Version;

                return version.CompareTo(6, 1, 0) >= 0
                    ? @"EasyBuilder\Read2D_6_1_0.cxd"
                    : version.CompareTo(4, 10, 4) >= 0
                        ? @"EasyBuilder\Read2D_4_10_4.cxd"
                        : version.CompareTo(4, 8, 0) >= 0
                            ? @"EasyBuilder\Read2D_4_8.cxd"
                            : version.CompareTo(4, 7, 0, 0, 89) >= 0
                                ? @"EasyBuilder\Read2D_4_7.cxd"
                                : @"EasyBuilder\Read2D.cxd";
            }
        }

        public override string Description
        {
            get { return EZBuilderView.Resources.EZBuilderView.Read2DCodeDescription; }
        }

        public override string Instructions
        {
            get { return EZBuilderView.Resources.EZBuilderView.Read2DCodeInstructions; }
        }

        public override bool IsSupported
        {
            get
            {
                // The sensor must have ReadIDMax as well as an existing snippet for its version,
                // and the checks short-circuit from left to right.
                return AreAnyGuidsEnabled(Guids) &&
                       AreToolsSupported(SolmetorSupportedTools.CvtIdCode) &&
                       FunctionExists("ReadIDMax") &&
                       SnippetFileExists(SnippetFile);
            }
        }

        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            return family != EasyBuilderFamily.InSight2000 && family != EasyBuilderFamily.Cam2000;
        }

        public override int SortId
        {
            // Among the tools in these files, 9200 places this one after Read 1D Codes (9100) and
            // before Read 2D Codes (9300).
            get { return 9200; }
        }

        protected override IEnumerable<Guid> Guids
        {
            get { yield return EzToolGuids.Identification.Read2DCode; }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.Read2D; }
        }

        public override string Name
        {
            get { return EZBuilderView.Resources.EZBuilderView.Read2DCode; }
        }

        public override string BrowseName
        {
            get { return @"Identification Tools|Read 2D Code"; }
        }

        public override void AddTool()
        {
            DefineRegion(SnippetFile, EZSystem.EnglishOnlyTags ? "IDCode" : EZBuilderView.Resources.EZBuilderView.ReadIDCodeDefaultName, null, SolmetorEditFlags.Enabled | SolmetorEditFlags.Selectable | SolmetorEditFlags.Standalone, false);
        }

        public override string[] Groups
        {
            get { return new[] { EZBuilderView.Resources.EZBuilderView.IdentificationTools }; }
        }

        public override Bitmap GetBitmap(bool large)
        {
            return large ? IconResources.ezbv_Id2D_32 : IconResources.ezbv_Id2D_16;
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            // Only the small group icon is overridden here; the large one comes from the base
            // class.
            return large ? base.GetGroupBitmap(true) : IconResources.ezbv_Ident_16;
        }

        IEasyBuilderToolRestore IEasyBuilderToolMgrConvert.CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }
    }
}

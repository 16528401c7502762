/*
 * Offers a Read 1D Codes (1-20) tool in the EasyBuilder tool list. Adding the tool places a region
 * built from a snippet file chosen by the connected sensor's firmware version. SnippetFile drives
 * the rest: IsSupported checks that the chosen file exists, AddTool defines the region from it,
 * and CreateBackup records it. Each of these reads the version again at the moment it is called.
 * The other members return fixed labels, icons, group and sort values for the browser.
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
    public class Read1D_20 : MeasureRegion, IEasyBuilderToolMgrConvert
    {
        protected virtual string SnippetFile
        {
            get
            {
                // The checks run from the newest threshold down and the first match wins, and only
                // the 4.10.1 branch has an upper bound. For example, 5.0.0 meets 4.10.1 and is
                // below 5.1.0, so it gets the 4_10_1 file. A version of 5.2.0 skips that branch
                // and, being at least 4.7.0.0.89, gets the 4_7 file.
                var version = EZSystem.InSight.Sensor.Version;

                return version.CompareTo(6, 1, 0) >= 0
                    ? @"EasyBuilder\Read1D_20_6_1_0.cxd"
                    : (version.CompareTo(4, 10, 1) >= 0) && (version.CompareTo(5, 1, 0) < 0)
                        ? @"EasyBuilder\Read1D_20_4_10_1.cxd"
                        : version.CompareTo(new SolmetorHostVersion(4, 7, 0, 0, 89)) >= 0
                            ? @"EasyBuilder\Read1D_20_4_7.cxd"
                            : @"EasyBuilder\Read1D_20.cxd";
            }
        }

        public override string Description
        {
            get { return EZBuilderView.Resources.EZBuilderView.Read1DCodesDescription; }
        }

        public override string Instructions
        {
            get { return EZBuilderView.Resources.EZBuilderView.Read1DCodesInstructions; }
        }

        public override bool IsSupported
        {
            get
            {
                // The && chain stops at the first false test, so the snippet file is looked up
                // only after the guid, tool and ReadIDMax checks pass. If no snippet file exists
                // for the sensor's version, the tool is reported as unsupported.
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
            get { return 9100; }
        }

        protected override IEnumerable<Guid> Guids
        {
            get { yield return EzToolGuids.Identification.Read1DCodes; }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.Read1D_20; }
        }

        public override string Name
        {
            get { return EZBuilderView.Resources.EZBuilderView.Read1DCodes; }
        }

        public override string BrowseName
        {
            get { return @"Identification Tools|Read 1D Codes (1-20)"; }
        }

        public override void AddTool()
        {
            // Under EnglishOnlyTags the default tag is the fixed "IDCode" rather than the
            // localized name.
            DefineRegion(SnippetFile, EZSystem.EnglishOnlyTags ? "IDCode" : EZBuilderView.Resources.EZBuilderView.ReadIDCodeDefaultName, null, SolmetorEditFlags.Enabled | SolmetorEditFlags.Selectable | SolmetorEditFlags.Standalone, false);
        }

        public override string[] Groups
        {
            get { return new[] { EZBuilderView.Resources.EZBuilderView.IdentificationTools }; }
        }

        public override Bitmap GetBitmap(bool large)
        {
            return large ? IconResources.ezbv_Id1D20_32 : IconResources.ezbv_Id1D20_16;
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            return large ? base.GetGroupBitmap(true) : IconResources.ezbv_Ident_16;
        }

        IEasyBuilderToolRestore IEasyBuilderToolMgrConvert.CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }
    }
}

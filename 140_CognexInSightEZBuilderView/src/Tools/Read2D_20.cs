/*
 * Offers a Read 2D Codes (1-20) tool in the EasyBuilder browser. It follows the same version
 * ladder as Read2D but uses its own Read2D_20 snippet files, guid, snippet index and icons. The
 * snippet path is worked out from the sensor version on each use, so IsSupported, AddTool and
 * CreateBackup agree as long as the version stays the same between calls. Everything else returns
 * constants for display and ordering.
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
    public class Read2D_20 : MeasureRegion, IEasyBuilderToolMgrConvert
    {
        protected virtual string SnippetFile
        {
            get
            {
                // For example, 4.10.4 itself passes the second test, because >= includes equality,
                // and maps to Read2D_20_4_10_4.cxd. Any version of 6.1.0 or later maps to the
                // 6_1_0 file whatever the lower tests would say.
                var version = EZSystem.InSight.Sensor.Version;

                return version.CompareTo(6, 1, 0) >= 0
                    ? @"EasyBuilder\Read2D_20_6_1_0.cxd"
                    : version.CompareTo(4, 10, 4) >= 0
                        ? @"EasyBuilder\Read2D_20_4_10_4.cxd"
                        : version.CompareTo(4, 8, 0) >= 0
                            ? @"EasyBuilder\Read2D_20_4_8.cxd"
                            : version.CompareTo(4, 7, 0, 0, 89) >= 0
                                ? @"EasyBuilder\Read2D_20_4_7.cxd"
                                : @"EasyBuilder\Read2D_20.cxd";
            }
        }

        public override string Description
        {
            get { return EZBuilderView.Resources.EZBuilderView.Read2DCodesDescription; }
        }

        public override string Instructions
        {
            get { return EZBuilderView.Resources.EZBuilderView.Read2DCodesInstructions; }
        }

        public override bool IsSupported
        {
            get
            {
                // If the guid is not enabled, none of the later sensor or file checks run.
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
            get { return 9300; }
        }

        protected override IEnumerable<Guid> Guids
        {
            get { yield return EzToolGuids.Identification.Read2DCodes; }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.Read2D_20; }
        }

        public override string Name
        {
            get { return EZBuilderView.Resources.EZBuilderView.Read2DCodes; }
        }

        public override string BrowseName
        {
            get { return @"Identification Tools|Read 2D Codes (1-20)"; }
        }

        public override void AddTool()
        {
            // The tag defaults to "IDCode" only when EnglishOnlyTags is set; otherwise the
            // localized default name is used. The flags make the new region enabled, selectable
            // and standalone.
            DefineRegion(SnippetFile, EZSystem.EnglishOnlyTags ? "IDCode" : EZBuilderView.Resources.EZBuilderView.ReadIDCodeDefaultName, null, SolmetorEditFlags.Enabled | SolmetorEditFlags.Selectable | SolmetorEditFlags.Standalone, false);
        }

        public override string[] Groups
        {
            get { return new[] { EZBuilderView.Resources.EZBuilderView.IdentificationTools }; }
        }

        public override Bitmap GetBitmap(bool large)
        {
            return large ? IconResources.ezbv_Id2D20_32 : IconResources.ezbv_Id2D20_16;
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            return large ? base.GetGroupBitmap(true) : IconResources.ezbv_Ident_16;
        }

        /// <summary>
        /// As an explicit interface implementation, CreateBackup can be reached only through
        /// IEasyBuilderToolMgrConvert. The backup records the snippet path for the sensor version
        /// at the time of the call.
        /// </summary>
        IEasyBuilderToolRestore IEasyBuilderToolMgrConvert.CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }
    }
}

/*
 * A tool manager for reading 1D codes reuses MeasureRegion's region definition to place a snippet
 * chosen by the sensor's firmware version. The tool counts as supported only when its Guid is
 * enabled, the ReadIDMax function exists, barcode tools are supported and the chosen snippet file
 * exists. AddTool lets the user place a region that can be moved, resized and rotated, and backups
 * use the same version-chosen snippet.
 */
using Cognex.InSight;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using System.Drawing;
using Cognex.Explorer;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class Read1D : MeasureRegion, IEasyBuilderToolMgrConvert
    {
        // Instance Properties
        protected virtual string SnippetFile
        {
            get
            {
                string snippetFile;
                SolmetorHostVersion solmetorHostVersion = EZSystem.InSight.Sensor.Version;
                if (solmetorHostVersion.CompareTo(6, 1, 0) >= 0)
                    snippetFile = @"EasyBuilder\Read1D_6_1_0.cxd";
                else if ((solmetorHostVersion.CompareTo(4, 10, 1) >= 0) && (solmetorHostVersion.CompareTo(5, 1, 0) < 0))
                    snippetFile = @"EasyBuilder\Read1D_4_10_1.cxd";
                else if (solmetorHostVersion.CompareTo(new SolmetorHostVersion(4, 7, 0, 0, 89)) >= 0)
                    snippetFile = @"EasyBuilder\Read1D_4_7.cxd";
                else
                    snippetFile = @"EasyBuilder\Read1D.cxd";
                return snippetFile;
            }
        }

        public override string Description => EZBuilderView.Resources.EZBuilderView.Read1DCodeDescription;

        public override string Instructions => EZBuilderView.Resources.EZBuilderView.Read1DCodeInstructions;

        /// <summary>
        /// Evaluated on each access; it reads the sensor version through SnippetFile and requires
        /// all four checks to pass.
        /// </summary>
        public override bool IsSupported => AreAnyGuidsEnabled(Guids) &&
                                            FunctionExists("ReadIDMax") &&
                                            AreToolsSupported(SolmetorSupportedTools.Barcode) &&
                                            SnippetFileExists(SnippetFile);

        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            bool result;

            // The InSightNet and HawkEhm families are not supported; every other family is.
            switch (family)
            {
                case EasyBuilderFamily.InSightNet:
                    result = false;
                    break;
                case EasyBuilderFamily.HawkEhm:
                    result = false;
                    break;
                default:
                    result = true;
                    break;
            }

            return result;
        }

        public override int SortId => 9000;

        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.Identification.Read1DCode;
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index => EasyBuilderSnippetMgrIndex.Read1D;

        public override string Name => EZBuilderView.Resources.EZBuilderView.Read1DCode;
        public override string BrowseName => "Identification Tools|Read 1D Code";

        public override void AddTool()
        {
            // Uses the English tag name when the system requires English-only tags and the
            // localized default name otherwise; editing is limited to position, size and angle.
            DefineRegion(SnippetFile,
                EZSystem.EnglishOnlyTags ? "IDCode" : EZBuilderView.Resources.EZBuilderView.ReadIDCodeDefaultName,
                null, SolmetorEditFlags.Position | SolmetorEditFlags.Size | SolmetorEditFlags.Angle, false);
        }

        public override string[] Groups => new string[] { EZBuilderView.Resources.EZBuilderView.IdentificationTools };

        public override Bitmap GetBitmap(bool large)
        {
            return large ? IconResources.ezbv_Id1D_32 : IconResources.ezbv_Id1D_16;
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            return large ? base.GetGroupBitmap(true) : IconResources.ezbv_Ident_16;
        }

        /// <summary>
        /// The explicit interface implementation backs the tool up with the snippet for the current
        /// sensor version, not a snippet looked up from the tool's Guid.
        /// </summary>
        IEasyBuilderToolRestore IEasyBuilderToolMgrConvert.CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }

        public Read1D() { }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using Cognex.InSight;
using Cognex.Common;
using Cognex.InSight.Graphic;
using Cognex.Telvaren;
using Cognex.InSight.Controls.Display.EZBuilder;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Cell;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using Cognex.Explorer;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.EZBuilderView.Tools
{
    internal class SurfaceFlaw : CompositeRegionToolMgrWithBackCompat, IEasyBuilderToolMgrConvert
    {
        static readonly string sSurfaceFlawSnippetFile = @"EasyBuilder\SurfaceFlaw.cxd";

        public override bool IsSupported
        {
            get
            {
                // All three must hold: GUID enabled, the SurfaceFlaw function available on the
                // target, and the snippet present.
                return AreAnyGuidsEnabled(Guids) && FunctionExists("SurfaceFlaw") && SnippetFileExists(sSurfaceFlawSnippetFile);
            }
        }

        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Hidden only for the Identify and Measurement families; any other family, including
            // ones added later, is allowed.
            return (family != EasyBuilderFamily.Identify && family != EasyBuilderFamily.Measurement);
        }

        public override string Description
        {
            get { return EZBuilderView.Resources.EZBuilderView.SurfaceFlawDescription; }
        }

        public override string Instructions
        {
            get
            {
                return EZBuilderView.Resources.EZBuilderView.SurfaceFlawInstructions;
            }
        }

        public override int SortId { get { return 19000; } }

        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.DefectDetection.SurfaceFlaw;
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.SurfaceFlaw;
            }
        }
        /// <summary>
        /// Returns the unique name of the tool
        /// </summary>
        public override string Name
        {
            get { return Resources.EZBuilderView.SurfaceFlaw; }
        }

        /// <summary>
        /// Returns the locale agnostic version of the name. 
        /// Does not use period characters, unlike the Name property.
        /// Periods may be included in the BrowseName, though.
        /// </summary>
        public override string BrowseName
        {
            get { return "Defect Detection Tools|Surface Flaw"; }
        }

        /// <summary>
        /// This function adds a surface flaw tool to the spread sheet
        /// </summary>
        public override void AddTool()
        {
            // Region definition is handed to the base class, which inserts the snippet once the
            // region is drawn.
            DefineRegion(sSurfaceFlawSnippetFile, EZSystem.EnglishOnlyTags ? "Surface Flaw" : Resources.EZBuilderView.SurfaceFlawDefaultName);
        }

        protected override void OnAfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            base.OnAfterInsertSnippet(system, tool);
            // Tags of the min and max flaw area cells whose numeric controls get their upper limit
            // updated.
            string[] minMaxStrings = new string[2]
            {
                "Tag:Minimum Flaw Area",
                "Tag:Maximum Flaw Area"
            };
            NumericCellControlUpdater.UpdateUpperLimitOfNumericCellControls(tool, system, minMaxStrings);
            SolmetorCellCheckBox checkbox = null;
            // The invert tag is looked up without the "Tag:" prefix, unlike the mask tag below.
            SolmetorCellLocation invertLocation = tool.FindTaggedLocation("Invert");
            SolmetorCellLocation maskLocation = tool.FindTaggedLocation("Tag:Enable Mask");
            // Without a mask cell the method returns here, so the invert toggling below is skipped
            // entirely.
            if (!maskLocation.IsValid) return;
            SolmetorCellCheckBox maskCheckbox = system.InSight.Results.Cells[maskLocation] as SolmetorCellCheckBox;
            if (maskCheckbox != null)
            {
                // When the mask is a checkbox, the mask is set true first; it is cleared again at
                // the end of the method.
                system.InSight.SetCheckBox(maskLocation, true);
            }
            // The invert cell is read only when its location is valid, so checkbox stays null
            // otherwise.
            if (invertLocation.IsValid)
                checkbox = system.InSight.Results.Cells[invertLocation] as SolmetorCellCheckBox;
            if (checkbox != null)
            {
                // Toggled true then false, so invert always ends cleared when it is a checkbox.
                system.InSight.SetCheckBox(invertLocation, true);
                system.InSight.SetCheckBox(invertLocation, false);
            }
            if (maskCheckbox != null)
            {
                //return back to the default 
                system.InSight.SetCheckBox(maskLocation, false);
            }
        }
        public override List<Control> GetEditControls(EasyBuilderTool tool)
        {
            // A null from the base is replaced by an empty list so the inserts at 0 and 1 cannot
            // fail.
            var controls = base.GetEditControls(tool) ?? new List<Control>();
            SolmetorCellLocation startStatsLocation = tool.FindTaggedLocation("StatisticsListStart");
            SolmetorCellLocation endStatsLocation = tool.FindTaggedLocation("StatisticsListEnd");

            SolmetorCellLocation startDefectLocation = tool.FindTaggedLocation("DefectListStart");
            SolmetorCellLocation endDefectLocation = tool.FindTaggedLocation("DefectListEnd");

            // The statistics table spans the cells between the StatisticsListStart and
            // StatisticsListEnd tags.
            Control controlToAdd = new InspectEdgeTable(EZSystem, tool, new SolmetorCellRange(startStatsLocation, endStatsLocation));
            // The caption comes from the comment on the range's first cell; without one the
            // control keeps its default text.
            var c = EasyBuilderSnippet.GetCellComment(EZSystem.InSight, startStatsLocation);
            if (c != null)
            {
                controlToAdd.Text = c.Text;
            }
            // Inserted at index 0, so the statistics table comes before all base controls.
            controls.Insert(0, controlToAdd);

            controlToAdd = new InspectEdgeTable(EZSystem, tool, new SolmetorCellRange(startDefectLocation, endDefectLocation));
            c = EasyBuilderSnippet.GetCellComment(EZSystem.InSight, startDefectLocation);
            if (c != null)
            {
                controlToAdd.Text = c.Text;
            }
            // Defect table at index 1, right after the statistics table and ahead of the base
            // controls.
            controls.Insert(1, controlToAdd);

            return controls;
        }

        /// <summary>
        /// Returns the names of all of the major groups the tool belongs to. 
        /// Used by the EasyBuilder GUI to group tools into "folders" in the Tool Browser.
        /// </summary>
        public override string[] Groups
        {
            get
            {
                return new[] { Resources.EZBuilderView.DefectDetectionCategory};
            }
        }
        public override Bitmap GetBitmap(bool large)
        {
            // Only the small icon is tool-specific; the large icon comes from the base.
            return large == false ? IconResources.ezbv_cosflaw_16 : base.GetBitmap(true);
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            return large == false ? IconResources.ezbv_defecttools_16 : base.GetGroupBitmap(true);
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, sSurfaceFlawSnippetFile);
        }
    }
    /// <summary>
    /// Browser category that groups the defect detection tools under one folder.
    /// </summary>
    public class DefectDetectionToolsCategory : EasyBuilderToolCategory
    {
        /// <summary>
        /// Returns the name to use for the category in the EasyBuilder GUI
        /// </summary>
        public override string CategoryName { get { return Resources.EZBuilderView.DefectDetectionCategory; } }

        /// <summary>
        /// Returns a description of this category to use for the EasyBuilder GUI
        /// </summary>
        public override string Description { get { return Resources.EZBuilderView.DefectDetectionToolsDescription; } }
    }
}

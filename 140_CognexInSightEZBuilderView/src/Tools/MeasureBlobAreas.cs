/*
 * Adds a blob-area measurement tool that the user places by defining a region. The inherited
 * UseBackwardsCompatibleSnippet flag chooses the snippet file and the instructions text together.
 * After the snippet is inserted, AfterInsertSnippet updates the new tool's blob area limits.
 * GetEditControls builds the editing panel from the tool's tagged cells: a table over the blob
 * list when both of its tags resolve, and a composite region control when the tool's snippet uses
 * a composite region. CreateBackup uses the same snippet file as placement.
 */
using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Tools
{
    using System.Drawing;
    using EZBuilderView = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

    public class MeasureBlobAreas : CompositeRegionToolMgrWithBackCompat, IEasyBuilderToolMgrConvert, IEasyBuilderAddToolActions
    {
        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            return family != EasyBuilderFamily.VisionPro;
        }

        public override string Description
        {
            get { return EZBuilderView.MeasureBlobAreasDescription; }
        }

        public override string Instructions
        {
            // Follows the same flag as SnippetFile, so the text matches the snippet that will be
            // inserted.
            get { return UseBackwardsCompatibleSnippet ? EZBuilderView.MeasureBlobAreaInstructions : EZBuilderView.MeasureBlobAreaModelRegionInstructions; }
        }

        public override int SortId
        {
            get { return 5225; }
        }

        protected override IEnumerable<Guid> Guids
        {
            get { yield return EzToolGuids.Measurement.BlobAreas; }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.MeasureBlobAreas; }
        }

        public override string Name
        {
            get { return EZBuilderView.BlobAreas; }
        }

        public override string BrowseName
        {
            get
            {
                return "Measurement Tools|Blob Areas (1-10)";
            }
        }

        public override void AddTool()
        {
            // With English-only tags the tool gets the fixed name "BlobAreas"; otherwise it gets
            // the localized default name.
            DefineRegion(SnippetFile, EZSystem.EnglishOnlyTags ? "BlobAreas" : EZBuilderView.BlobAreasDefaultName);
        }

        public override string[] Groups
        {
            get { return new[] { EZBuilderView.MeasurementTools }; }
        }

        public override List<Control> GetEditControls(EasyBuilderTool tool)
        {
            List<Control> cList = new List<Control>();
            SolmetorCellLocation range = tool.FindTaggedLocation("BlobListStart");
            SolmetorCellLocation endRange = tool.FindTaggedLocation("BlobListEnd");
            // Both tags must resolve to valid cells; if either is missing, no table is added and
            // only the region control may appear.
            if (range.IsValid && endRange.IsValid)
            {
                SecondaryTable table = new SecondaryTable();
                // The table covers the rectangle from the start-tag cell to the end-tag cell.
                table.Initialize(EZSystem, tool, new SolmetorCellRange(range, endRange));
                // The table gets an index column and shows values with each cell's own decimal
                // places.
                table.InsertIndexColumn = true;
                table.UseCellDecimalPlaces = true;
                cList.Add(table);
            }
            // Checked separately from the table, so the list can hold the table, the region
            // control, both or neither.
            if (SnippetUsesCompositeRegion(tool))
            {
                CompositeRegionControl comp = new CompositeRegionControl();
                comp.Initialize(EZSystem, tool, 0);
                cList.Add(comp);
            }
            return cList;
        }

        public override Bitmap GetBitmap(bool large)
        {
            return large ? base.GetBitmap(true) : IconResources.ezbv_MsArea_16;
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            return large ? base.GetGroupBitmap(true) : IconResources.ezbv_measure_16;
        }

        private string SnippetFile
        {
            // The same flag picks both this file and the instructions, and CreateBackup reuses it.
            get { return UseBackwardsCompatibleSnippet ? @"EasyBuilder\BlobAreas.cxd" : @"EasyBuilder\BlobAreas4_5.cxd"; }
        }

        /// <summary>
        /// Nothing has to happen before insertion; the interface member is still required.
        /// </summary>
        void IEasyBuilderAddToolActions.BeforeInsertSnippet(EasyBuilderSystem system)
        {
            // see IEasyBuilderAddToolActions
        }

        void IEasyBuilderAddToolActions.AfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            // Runs after insertion, so the new tool's cells exist when its blob area limits are
            // updated.
            NumericCellControlUpdater.UpdateBlobAreaLimits(tool, system, true);
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }
    }

}

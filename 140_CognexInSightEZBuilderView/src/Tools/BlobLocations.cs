using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;


namespace Cognex.InSight.EZBuilderView.Tools
{
    /// <summary>
    /// A plug-in to the Feature Finder to select locate blob tool data.
    /// </summary>
    public class BlobLocations : CompositeRegionToolMgrWithBackCompat, IEasyBuilderToolMgrConvert, IEasyBuilderAddToolActions
    {
        /// <summary>
        /// Returns true if the tool is supported on the sensor associated with ez builder system.
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                // All four checks must pass. SnippetFile depends on UseBackwardsCompatibleSnippet,
                // so support can change with that flag even when the device checks are unchanged.
                return AreAnyGuidsEnabled(Guids)
                        && AreToolsSupported(SolmetorSupportedTools.Blob, SolmetorSupportedTools.Extraction)
                        && FunctionExists("ExtractCalibration")
                        && SnippetFileExists(SnippetFile);
            }
        }

        public override bool IsLocateTool
        {
            get { return true; }
        }

        public override bool IsInspectTool
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the description of this snippet
        /// </summary>
        public override string Description
        {
            get { return EZBuilderView.Resources.EZBuilderView.BlobLocationsDescription; }
        }

        /// <summary>
        /// Gets an id representing how this should be sorted
        /// </summary>
        public override int SortId
        {
            get { return 1525; }
        }

        /// <summary>
        /// Every guid we might recognize
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get { yield return EzToolGuids.Location.Blobs; }
        }

        /// <summary>
        /// Gets the snippet index to store it in
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.BlobLocations; }
        }

        /// <summary>
        /// Gets the instruction text to help the user use the tool
        /// </summary>
        public override string Instructions
        {
            get
            {
                if (UseBackwardsCompatibleSnippet)
                    return EZBuilderView.Resources.EZBuilderView.BlobLocationInstructions;
                else
                    return EZBuilderView.Resources.EZBuilderView.BlobLocationModelRegionInstructions;
            }
        }
        
        /// <summary>
        /// Gets the pretty name of this tool
        /// </summary>
        public override string Name
        {
            get { return EZBuilderView.Resources.EZBuilderView.BlobLocation; }
        }

        /// <summary>
        /// Gets the string used when browsing for this snippet
        /// </summary>
        public override string BrowseName
        {
            get { return "Location Tools|Blobs (1-10)"; }
        }

        /// <summary>
        /// What tool to insert when adding this tool to the vpp file
        /// </summary>
        public override void AddTool()
        {
            // With English-only tags the fixed name "Blobs" is used in place of the localized
            // default name.
            DefineRegion(SnippetFile, EZSystem.EnglishOnlyTags ? "Blobs" : EZBuilderView.Resources.EZBuilderView.LocateBlobsDefaultName);
        }

        public override string[] Groups
        {
            get
            {
                return new string[] { EZBuilderView.Resources.EZBuilderView.LocationTools };
            }
        }

        public override List<Control> GetEditControls(EasyBuilderTool tool)
        {
            List<Control> controls = new List<Control>();

            SolmetorCellLocation first = tool.FindTaggedLocation("BlobListStart");
            SolmetorCellLocation last = tool.FindTaggedLocation("BlobListEnd");

            // The blob list editor is offered only when both tags are found in the tool. If either
            // is missing, the editor is left out rather than given an incomplete range.
            if (first.IsValid && last.IsValid)
            {
                SecondaryTable table = new SecondaryTable();
                table.Initialize(EZSystem, tool, new SolmetorCellRange(first, last));
                table.InsertIndexColumn = true;
                controls.Add(table);
            }

            // A tool built from a template without a composite region gets no region editor, so
            // the list may hold only the blob table or nothing at all.
            if (SnippetUsesCompositeRegion(tool))
            {
                CompositeRegionControl col = new CompositeRegionControl();
                col.Initialize(EZSystem, tool, 0);
                controls.Add(col);
            }

            return controls;
        }

        public override Bitmap GetBitmap(bool large)
        {
            // Only the small icon is specific to this tool. Large icons come from the base class.
            if (!large)
                return IconResources.ezbv_locblob_16;
            else
                return base.GetBitmap(large);
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
                return IconResources.ezbv_locate_16;
            else
                return base.GetGroupBitmap(large);
        }

        private string SnippetFile
        {
            get
            {
                // AddTool, IsSupported and CreateBackup all read this property, so insertion, the
                // support check and backups always use the same template file.
                return UseBackwardsCompatibleSnippet ?
                    "EasyBuilder\\BlobLocations.cxd" :
                    "EasyBuilder\\BlobLocations4_5.cxd";
            }
        }

        /// <summary>
        /// Nothing has to be prepared before this snippet is inserted.
        /// </summary>
        void IEasyBuilderAddToolActions.BeforeInsertSnippet(EasyBuilderSystem system)
        {
        }

        void IEasyBuilderAddToolActions.AfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            // Runs only after the snippet is in place, so the tool's area limit cells exist when
            // the limits are written.
            NumericCellControlUpdater.UpdateBlobAreaLimits(tool, system, false);
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }
    }
}

/*
 * Manages a blob-area measurement tool on a composite region, supplying its group, names,
 * instructions and icons to the tool browser. The UseBackwardsCompatibleSnippet flag alone picks
 * both the snippet file and the instruction text, so those two always agree. AddTool defines a
 * region from that snippet, and CreateBackup records the same path. Through the
 * IEasyBuilderAddToolActions hooks, nothing happens before insertion, and afterwards the blob area
 * limits are updated through NumericCellControlUpdater.
 */
using System;
using Cognex.InSight.Controls.Display.EZBuilder;
using iez = Cognex.InSight.Internal.EzToolGuids;
using r = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;
using System.ComponentModel;
using System.Collections.Generic;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class MeasureBlobArea : Cognex.InSight.Controls.Display.EZBuilder.CompositeRegionToolMgrWithBackCompat, IEasyBuilderToolMgrConvert, IEasyBuilderAddToolActions
    {
        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            return (family != EasyBuilderFamily.Altair);
        }

        override public string Description
        {
            get
            {
                return r.MeasureBlobAreaDescription;
            }
        }

        override public string Instructions
        {
            get
            {
                // The backward-compatible snippet gets the plain instructions; the 4_5 snippet
                // gets the model-region wording.
                if (UseBackwardsCompatibleSnippet)
                    return r.MeasureBlobAreaInstructions;
                return r.MeasureBlobAreaModelRegionInstructions;
            }
        }

        override public int SortId
        {
            get
            {
                return 5200;
            }
        }

        override protected IEnumerable<Guid> Guids
        {
            get
            {
                yield return iez.Measurement.BlobArea;
            }
        }

        override protected EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.MeasureBlobArea;
            }
        }

        override public String Name
        {
            get
            {
                return r.BlobArea;
            }
        }

        override public String BrowseName
        {
            get
            {
                return "Measurement Tools|Blob Area";
            }
        }

        override public void AddTool()
        {
            // When EnglishOnlyTags is set, the fixed name "BlobArea" replaces the localized
            // default name.
            DefineRegion(SnippetFile, (EZSystem.EnglishOnlyTags) ? "BlobArea" : r.BlobAreaDefaultName);
        }

        override public string[] Groups
        {
            get { return new string[] { r.MeasurementTools }; }
        }

        override public System.Drawing.Bitmap GetBitmap(bool large)
        {
            return large ? base.GetBitmap(large) : Cognex.Explorer.IconResources.ezbv_MsArea_16;
        }

        override public System.Drawing.Bitmap GetGroupBitmap(bool large)
        {
            return large ? base.GetGroupBitmap(large) : Cognex.Explorer.IconResources.ezbv_measure_16;
        }

        private string SnippetFile
        {
            // Only two snippet files are possible here, and unlike CountPixels no firmware or
            // function checks are made.
            get { return (UseBackwardsCompatibleSnippet) ? "EasyBuilder\\BlobArea.cxd" : "EasyBuilder\\BlobArea4_5.cxd"; }
        }

        /// <summary>
        /// Implemented explicitly and left empty, since this tool needs no preparation before
        /// insertion.
        /// </summary>
        void IEasyBuilderAddToolActions.BeforeInsertSnippet(EasyBuilderSystem system) { }

        void IEasyBuilderAddToolActions.AfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            // Runs only after the snippet is in place, because it works on the inserted tool's
            // cells. The final true is passed on to UpdateBlobAreaLimits unchanged.
            NumericCellControlUpdater.UpdateBlobAreaLimits(tool, system, true);
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The same flag-based SnippetFile choice that AddTool uses is recorded in the backup.
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }
    }
}

/*
 * Registers an EasyBuilder tool that counts pattern matches, supported only when one of its GUIDs
 * is enabled, PatMax or FindPatternsPlus is available, ExtractCalibration exists and the snippet
 * file is present. AddTool places a model region and an enclosing search region on the display for
 * interactive editing. GraphicChanged and OnSourceImageChanged keep the two regions consistent
 * during that edit. TrainFeatureCompleted turns the accepted regions into plain graphics and
 * inserts the snippet as an undoable add. The two region fields are shared by these callbacks and
 * are cleared when the edit ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.InSight;
using Cognex.Common;
using Cognex.InSight.Graphic;
using Cognex.Telvaren;
using Cognex.InSight.Controls.Display.EZBuilder;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display;
using System.Drawing;
using Cognex.InSight.Cell;
using Cognex.Explorer;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Sensor;


namespace Cognex.InSight.EZBuilderView.Tools
{
    public class CountFeaturesBasic : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
    {
        /// <summary>
        /// Search and model regions of the edit session in progress; set by AddTool, read by the
        /// edit callbacks, and null outside a session.
        /// </summary>
        SolmetorDisplayableRegion mSearchRegion;
        SolmetorDisplayableRegion mModelRegion;

        private string CountPatternsSnippetFile
        {
            // Built on every read, so IsSupported, TrainFeatureCompleted and CreateBackup all
            // resolve the same file, with the suffix chosen by GetFindPatternsSnippetNameAddition
            // from the two FindPatterns variants.
            get { return string.Format(@"EasyBuilder\PatternCount{0}.cxd", GetFindPatternsSnippetNameAddition(new[] { FindPatternTypes.FindPatterns2, FindPatternTypes.FindPatternsPlus })); }
        }

        

        /// <summary>
        /// Tags offered to EasyView for both variants; GetOpcTagList does not use this list.
        /// </summary>
        static readonly string[] sCommonTagList = new string[] {
            "Tag:Accept Threshold",
            "Tag:Angle Tolerance",
            "Tag:External Train",
            "Tag:Invert",
            "Tag:Maximum",
            "Tag:Minimum",
            "Tag:Model",
            "Tag:Search",
            "Tag:Timeout",
            "Tag:Train"
        };

        /// <summary>
        /// Appended to the OPC list in every case, and to the EasyView list only when
        /// FindPatternsPlus is not supported.
        /// </summary>
        static readonly string[] sTagList = new string[] {
            "Tag:Accuracy",
            "Tag:Model Type",
            "Tag:Scale Tolerance"
        };

        /// <summary>
        /// Replaces sTagList in the EasyView list when FindPatternsPlus is supported.
        /// </summary>
        static readonly string[] sTagListPlus = new string[] {
            "Tag:Scale End",
            "Tag:Scale Start"
        };

        #region IEasyBuilderToolMgr Members

        public override int SortId { get { return 7400; } }

        public override bool IsSupported
        {
            get
            {
                if (AreAnyGuidsEnabled(Guids) == false)
                {
                    return false;
                }
                // Fails only when neither the CvtPatmax tool nor FindPatternsPlus is available;
                // either one is enough.
                if (AreToolsSupported(SolmetorSupportedTools.CvtPatmax) == false && 
                    SupportsFindPatternsPlus() == false)
                {
                    return false;
                }
                if (FunctionExists("ExtractCalibration") == false) return false;

                return SnippetFileExists(CountPatternsSnippetFile);
            }
        }

        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Every family except Measurement and PresenceAbsence shows this tool.
            return (family != EasyBuilderFamily.Measurement && family != EasyBuilderFamily.PresenceAbsence);
        }
        public override string Instructions { get { return Resources.EZBuilderView.CountFeaturesBasicInstructions; } }
        public override string Description
        {
            get
            {
                return Resources.EZBuilderView.CountFeaturesBasicDescription; 
            }
        }

        /// <summary>
        /// Returns the names of all of the major groups the tool belongs to. 
        /// Used by the EasyBuilder GUI to group tools into "folders" in the Tool Browser.
        /// </summary>
        public override string[] Groups
        {
            get
            {
                return new[] { Resources.EZBuilderView.CountingTools };
            }
        }
        #endregion // IEasyBuilderToolMgr Members

        /// <summary>
        /// Returns the unique name of the tool
        /// </summary>
        public override string Name
        {
            get { return Resources.EZBuilderView.CountPatterns; }
        }

        /// <summary>
        /// Returns the locale agnostic version of the name. 
        /// Does not use period characters, unlike the Name property.
        /// Periods may be included in the BrowseName, though.
        /// </summary>
        public override string BrowseName
        {
            get
            {
                return "Counting Tools|Patterns";
            }
        }
        /// <summary>
        /// Appends only the three sTagList tags to the base list.
        /// </summary>
        public override IEnumerable<string> GetOpcTagList()
        {
            return base.GetOpcTagList().Concat(sTagList);
        }

        public override IEnumerable<string> GetEasyViewTagList()
        {
            // With FindPatternsPlus supported, this yields the ten common tags plus Scale End and
            // Scale Start; without it, the ten common tags plus Accuracy, Model Type and Scale
            // Tolerance.
            IEnumerable<string> toolTags = sCommonTagList.Concat(SupportsFindPatternsPlus() ? sTagListPlus : sTagList);
            return base.GetEasyViewTagList().Concat(toolTags);
        }

        protected override IEnumerable<Guid> Guids
        {
            get
            {
                // Two GUIDs are yielded, so AreAnyGuidsEnabled in IsSupported passes if either
                // Patterns or PatternsPlus is enabled.
                yield return EzToolGuids.Counting.Patterns;
                yield return EzToolGuids.Counting.PatternsPlus;
            }

        }
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.CountFeaturesBasic;
            }
        }


        /// <summary>
        /// This function lets the user place the model and search regions for a pattern count tool
        /// </summary>
        public override void AddTool()
        {
            SolmetorResultSet results = EZSystem.InSight.Results;
            // Without a result set no regions are placed and no edit session starts.
            if (results == null) return;
            List<SolmetorEditableDisplayGraphic> graphicList = new List<SolmetorEditableDisplayGraphic>();

            // Add Model Region
            SolmetorGraphicRegion modelGraphic = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, new SolmetorImageLocation(100, 100), 100, 100, 0, 0, Resources.EZBuilderView.Model);
            // The model region, 100 by 100 at (100,100), lies inside the search region, 200 by 200
            // at (50,50), which spans 50 to 250 on each axis.
            mModelRegion = GetDisplayableRegion(modelGraphic, SolmetorEditFlags.SelectMovement);
            graphicList.Add(mModelRegion);

            // Add Search Region
            SolmetorGraphicRegion searchGraphic = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, new SolmetorImageLocation(50, 50), 200, 200, 0, 0, Resources.EZBuilderView.Search);
            // The model region is then passed to EditInternalGraphics as the initially selected
            // graphic, with GraphicChanged and TrainFeatureCompleted as the change and completion
            // callbacks.
            mSearchRegion = GetDisplayableRegion(searchGraphic, SolmetorEditFlags.SelectMovement);
            graphicList.Add(mSearchRegion);

            //Set up Edit
            EZSystem.Display.EditInternalGraphics(graphicList, mModelRegion, GraphicChanged, TrainFeatureCompleted);
        }

        /// <summary>
        /// Adjusts the PatMax Search To allow for the model to rotate outside of the borders of the search region.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void GraphicChanged(object sender, SolmetorEditEventArgs e)
        {

            // The region the user just changed is passed as the third argument, so the adjustment
            // knows which of the two regions moved.
            PatMaxPatternLocation.AdjustSearchAndModelRegions(mSearchRegion, mModelRegion, e.Value as SolmetorDisplayableRegion);
        }

        public override bool SupportsImageInput { get { return true; } }

        protected override void OnSourceImageChanged()
        {
            base.OnSourceImageChanged();

            // The null checks matter because the source image can change while no edit session is
            // open.
            if (mSearchRegion != null)
            {
                mSearchRegion.EditBounds = EditBounds;
            }

            if (mModelRegion != null)
            {
                mModelRegion.EditBounds = EditBounds;
            }


            if (mSearchRegion != null && mModelRegion != null)
            {
                // Here the search region is passed as the changed one, since both regions received
                // new edit bounds.
                PatMaxPatternLocation.AdjustSearchAndModelRegions(mSearchRegion, mModelRegion, mSearchRegion);
            }
        }
        /// <summary>
        /// Apply edits to the spreadsheet.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TrainFeatureCompleted(object sender, SolmetorEditEventArgs e)
        {

            // A rejected edit, or any value that is not a graphic array, adds no tool but still
            // reaches the reset below.
            if (e.Accept && e.Value is ISolmetorEditableDisplayGraphic[])
            {
                ISolmetorEditableDisplayGraphic[] graphics = e.Value as ISolmetorEditableDisplayGraphic[];
                // Anything other than exactly two graphics is ignored, because the snippet expects
                // one model and one search graphic.
                if (graphics.Length == 2)//model graphic and search graphic
                {
                    // Slot 0 receives the model and slot 1 the search region; a graphic that is
                    // not a displayable region leaves its slot null.
                    SolmetorGraphic[] newGraphics = new SolmetorGraphic[graphics.Length];
                    foreach (ISolmetorEditableDisplayGraphic graphic in graphics)
                    {
                        if (graphic is SolmetorDisplayableRegion)
                        {
                            SolmetorDisplayableRegion region = graphic as SolmetorDisplayableRegion;
                            // create a new graphic to be passed to the EZBuilder for sheet modification
                            SolmetorGraphicRegion gr = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, region.Region.Location, region.Region.Height, region.Region.Width, region.Region.Angle, region.Region.Curve, string.Empty);
                            // The region is identified by its label: a label equal to the Model
                            // resource goes to slot 0, and any other label goes to slot 1.
                            if (region.InSightGraphic.Label.Equals(Resources.EZBuilderView.Model))
                            {
                                newGraphics[0] = gr;
                            }
                            else
                            {
                                newGraphics[1] = gr;
                            }
                        }
                    }

                    // With English-only tags the tool name stays fixed regardless of the UI
                    // language.
                    string toolName = EZSystem.EnglishOnlyTags ? "Pattern" : Resources.EZBuilderView.CountPatternsDefaultName;

                    // The selected source image cell and the two converted graphics go with the
                    // undo action, so the inserted snippet reads that image and those regions.
                    EZSystem.AddUndo(new UndoToolAdd(EZSystem, CountPatternsSnippetFile, toolName)
                    {
                        SourceImageCellLocation = SourceImageCellLocation,
                        Graphics = newGraphics
                    });
                }
            }
            // Both fields are cleared after every completion, accepted or not, so
            // OnSourceImageChanged stops adjusting regions from a finished session.
            mSearchRegion = null;
            mModelRegion = null;
            FireEditComplete();
        } // on AcceptEdit

        public override Bitmap GetBitmap(bool large)
        {
            // Only the small icon is specific to this tool; the large icon comes from the base
            // class.
            return large == false ? IconResources.ezbv_cntptrn_16 : base.GetBitmap(true);
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            return large == false ? IconResources.ezbv_count_16 : base.GetGroupBitmap(true);
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup uses the same suffix-selected snippet name as the add.
            return new EasyBuilderToolBackup(EZSystem, tool, CountPatternsSnippetFile);
        }
    }

    /// <summary>
    /// Supplies the name and description of the counting tools category, the same name
    /// CountFeaturesBasic returns as its group.
    /// </summary>
    public class CountingToolsCategory : EasyBuilderToolCategory
    {
        /// <summary>
        /// Returns the name to use for the category in the EasyBuilder GUI
        /// </summary>
        public override string CategoryName { get { return Resources.EZBuilderView.CountingTools; } }

        /// <summary>
        /// Returns a description of this category to use for the EasyBuilder GUI
        /// </summary>
        public override string Description { get { return Resources.EZBuilderView.CountingToolsDescription; } }
    }
}

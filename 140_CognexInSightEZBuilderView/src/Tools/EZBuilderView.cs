/*
 * Supplies the tool managers that offer tools in an EasyBuilder tool palette. Each manager decides
 * whether its tool can be offered, using enabled GUIDs, sensor functions, snippet files, family
 * and version checks. It also supplies labels, groups and icons, and adds the tool by pushing an
 * UndoToolAdd built from a snippet file and then firing edit-complete. PatternToolMgr keeps a
 * search region and a model region consistent during an interactive train edit, turns them into
 * two cell graphics when the edit is accepted, and clears both afterwards. Each CreateBackup pairs
 * a tool with the same snippet path its manager uses to add that tool.
 */
namespace Cognex.InSight.EZBuilderView.Tools
{
    using Cognex.InSight.Cell;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.Display.Internal;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Sensor;
    using Cognex.InSight.Internal;
    using Cognex.Explorer;
    using Cognex.InSight.EZBuilderView.Resources;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Abstract base for pattern tools. Derived classes supply SnippetFile, which this class uses
    /// both for adding the tool and for CreateBackup. The two region fields hold state only during
    /// an edit: they are read on image and graphic changes and reset to null when training
    /// completes.
    /// </summary>
    public abstract class PatternToolMgr : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
    {
        #region IEasyBuilderToolMgr Members

        public override string Name
        {
            get { return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.Pattern; }
        }

        public override bool SupportsImageInput
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region Protected Tools

        /// <summary>
        /// Calls the base handler first, then pushes the current EditBounds into each region that
        /// exists. The search and model regions are re-adjusted against each other only when both
        /// are non-null, with the search region passed as the one that changed.
        /// </summary>
        protected override void OnSourceImageChanged()
        {
            base.OnSourceImageChanged();

            // update the region on source image change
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
                PatMaxPatternLocation.AdjustSearchAndModelRegions(mSearchRegion, mModelRegion, mSearchRegion);
            }
        }

        /// <summary>
        /// Passes the edited graphic as the region that changed. If the value is not a
        /// SolmetorDisplayableRegion, the as-cast passes null.
        /// </summary>
        protected void GraphicChanged(object sender, SolmetorEditEventArgs e)
        {
            // Both fields may be null here; whatever the shared adjust routine does with null
            // arguments decides the outcome.
            PatMaxPatternLocation.AdjustSearchAndModelRegions(mSearchRegion, mModelRegion, e.Value as SolmetorDisplayableRegion);
        }

        /// <summary>
        /// Acts only on an accepted edit whose value is an array of exactly two editable graphics;
        /// any other case adds no tool but still clears both regions and fires edit-complete. Slot
        /// 0 receives the region labelled with the Model resource string, and every other region
        /// goes to slot 1. For example, graphics labelled Model and Search give [model, search]. If
        /// both carry the Model label, or one graphic is not a region, one slot stays null.
        /// </summary>
        protected void TrainFeatureCompleted(object sender, SolmetorEditEventArgs e)
        {
            if (e.Accept && e.Value is ISolmetorEditableDisplayGraphic[])
            {
                ISolmetorEditableDisplayGraphic[] graphics = e.Value as ISolmetorEditableDisplayGraphic[];
                if (graphics.Length == 2)
                {
                    SolmetorGraphic[] cvsgraphics = new SolmetorGraphic[2];
                    foreach (ISolmetorEditableDisplayGraphic graphic in graphics)
                    {
                        if (graphic is SolmetorDisplayableRegion)
                        {
                            SolmetorDisplayableRegion displayreg = graphic as SolmetorDisplayableRegion;
                            // Copies location, height, width, angle and curve into a new graphic
                            // region with an invalid cell location and an empty label, so the
                            // graphic is not bound to any cell.
                            SolmetorGraphicRegion cvsreg = new SolmetorGraphicRegion(
                                SolmetorCellLocation.Invalid, displayreg.Region.Location, displayreg.Region.Height,
                                displayreg.Region.Width, displayreg.Region.Angle, displayreg.Region.Curve, string.Empty);
                            if (displayreg.InSightGraphic.Label.Equals(Cognex.InSight.EZBuilderView.Resources.EZBuilderView.Model))
                            {
                                cvsgraphics[0] = cvsreg;
                            }
                            else
                            {
                                cvsgraphics[1] = cvsreg;
                            }
                        }
                    }

                    // A locate tool gets the location default name and any other gets the presence
                    // default name; with EnglishOnlyTags set, the fixed name "Pattern" is used in
                    // both cases.
                    string defaultName = IsLocateTool ? Cognex.InSight.EZBuilderView.Resources.EZBuilderView.PatternLocationDefaultName :
                        Cognex.InSight.EZBuilderView.Resources.EZBuilderView.PatternPresenceDefaultName;
                    string toolName = EZSystem.EnglishOnlyTags ? "Pattern" : defaultName;

                    // The tool is added through the undo stack, carrying the source image cell and
                    // the two graphics in model, search order.
                    EZSystem.AddUndo(
                        new UndoToolAdd(EZSystem, SnippetFile, toolName)
                        {
                            SourceImageCellLocation = SourceImageCellLocation,
                            Graphics = cvsgraphics
                        });

                    // The tolerance write runs only on sensors that report EZBuilder Lite support,
                    // and only after the undo add has run.
                    if (EZSystem.InSight.Sensor.EZBuilderLiteSupported)
                    {
                        UpdateRotationToleranceForLiteUI();
                    }
                }
            }

            // The regions are cleared on every path, accepted or not, so a later image change or
            // graphic edit does not touch stale regions. Edit-complete fires last, after the tool
            // is added.
            mSearchRegion = null;
            mModelRegion = null;

            FireEditComplete();
        }

        /// <summary>
        /// Treats the last entry in EZSystem.Tools as the tool just added. It looks up
        /// "Tag:Rotation Tolerance" for locate tools and "Tag:Angle Tolerance" otherwise. It writes
        /// 45 only when the tag resolves to a valid location whose cell is an integer edit cell; in
        /// every other case it does nothing.
        /// </summary>
        private void UpdateRotationToleranceForLiteUI()
        {
            EasyBuilderTool tool = EZSystem.Tools.LastOrDefault();
            if (tool != null)
            {
                string angleToleranceTag = IsLocateTool ? "Tag:Rotation Tolerance" : "Tag:Angle Tolerance";
                SolmetorCellLocation angleToleranceTagLocation = tool.FindTaggedLocation(angleToleranceTag);
                if (angleToleranceTagLocation.IsValid)
                {
                    SolmetorCell cell = EZSystem.InSight.Results.Cells[angleToleranceTagLocation];
                    SolmetorCellEditInt intCell = cell as SolmetorCellEditInt;
                    if (intCell != null)
                    {
                        EZSystem.InSight.SetInteger(angleToleranceTagLocation, 45);
                    }
                }
            }
        }
        #endregion

        #region IEasyBuilderToolMgrConvert Members

        /// <summary>
        /// Uses the derived class's SnippetFile, the same path TrainFeatureCompleted passes to
        /// UndoToolAdd.
        /// </summary>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(this.EZSystem, tool, this.SnippetFile);
        }

        #endregion

        #region Protected Variables

        /// <summary>
        /// Display regions for the current train edit; null when no edit is in progress.
        /// </summary>
        protected SolmetorDisplayableRegion mSearchRegion;
        protected SolmetorDisplayableRegion mModelRegion;

        #endregion

        /// <summary>
        /// Lazy iterator that puts "Score" in front of the given tags unless the family is the
        /// low-end IS2000-100 series. For example, {"Angle"} yields {"Score","Angle"}, or only
        /// {"Angle"} on that series. The family check runs each time the sequence is enumerated,
        /// not when the method is called.
        /// </summary>
        protected IEnumerable<string> ScoreAnd(IEnumerable<string> tags)
        {
            if(!EZSystem.Family.IsIs2000_100SeriesLowEnd())
                yield return "Score";

            foreach(string tag in tags)
                yield return tag;
        }

        #region Abstract Properties

        protected abstract string SnippetFile { get; }

        #endregion
    }

    /// <summary>
    /// Adds a sensor version gate to the PatMax manager: the tool is visible only when the base
    /// allows it, an InSight is connected, and the sensor version compares at or above 5.1.0.
    /// Short-circuit evaluation keeps Sensor from being read when InSight is null.
    /// </summary>
    public abstract class PatMaxRedLineToolMgr : PatMaxToolMgr
    {
        #region IEasyBuilderToolMgr Members

        public override bool Visible
        {
            get
            {
                return base.Visible && EZSystem.InSight != null && (EZSystem.InSight.Sensor.Version.CompareTo(5, 1, 0) >= 0);
            }
        }

        #endregion
    }

    // ComputeFixture is an instrument
    // that takes command information from the task editor and
    // converts that information to perform an algorithm within
    // its instructions.
    public class ComputeFixture : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
    {
        // Snippet file
        private const string ComputeFixtureSnippetFile = @"EasyBuilder\ComputeFixture.cxd";

        /// <summary>
        /// Builds one MathToolControl for each expression cell of the tool, initialised for that
        /// cell and titled with its edit label. A tool with no expression cells gets an empty list.
        /// </summary>
        public override List<Control> GetEditControls(EasyBuilderTool tool)
        {
            List<Control> editControls = new List<Control>();

            // get the Expression cell location
            foreach (SolmetorCellLocation loc in tool.EditExpressionCells)
            {
                // create control
                MathToolControl cont = new MathToolControl();
                cont.Init(EZSystem, tool, loc);
                cont.Text = EZSystem.GetEditCellLabel(loc, false);

                // add to list
                editControls.Add(cont);
            }

            return editControls;
        }

        #region IEasyBuilderToolMgr Members

        /// <summary>
        /// All three checks must pass: an enabled GUID, the ExtractCalibration function on the
        /// sensor, and the snippet file being present.
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                return AreAnyGuidsEnabled(Guids) && FunctionExists("ExtractCalibration") &&
                    SnippetFileExists(ComputeFixtureSnippetFile);
            }
        }

        /// <summary>
        /// Every family except InSight_8000 is accepted.
        /// </summary>
        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            return (family != EasyBuilderFamily.InSight_8000);
        }

        public override bool IsLocateTool
        {
            get { return true; }
        }

        public override bool IsInspectTool
        {
            get { return false; }
        }

        public override int SortId
        {
            get { return 2000; }
        }

        public override bool ShowInstructions
        {
            get { return false; }
        }
        public override string Instructions
        {
            get { return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ComputeFixtureInstructions; }
        }

        public override string Description
        {
            get { return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ComputeFixtureDescription; }
        }

        /// <summary>
        /// Adds the tool at once, with no region to draw. Range limits are turned off for the
        /// output value, and MathTool.InitPlotNameLocation is registered to run after the snippet
        /// is inserted. Edit-complete fires right after the undo is pushed.
        /// </summary>
        public override void AddTool()
        {
            string toolName = EZSystem.EnglishOnlyTags ? "Fixture" : Cognex.InSight.EZBuilderView.Resources.EZBuilderView.Fixture;
            UndoToolAdd undo = new UndoToolAdd(EZSystem, ComputeFixtureSnippetFile, toolName);
            undo.SetRangeLimits = false;   // don't set limits on output value
            undo.AddToolActions = new EasyBuilderAddToolActions(new EasyBuilderAddToolActions.AfterInsertSnippetAction(MathTool.InitPlotNameLocation));
            EZSystem.AddUndo(undo);
            FireEditComplete();
        }

        #endregion

        #region IEasyBuilderToolMgr Members

        public override string[] Groups
        {
            get { return new string[] { Cognex.InSight.EZBuilderView.Resources.EZBuilderView.LocationTools }; }
        }

        public override string Name
        {
            get { return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ComputeFixture; }
        }

        public override string BrowseName
        {
            get { return "Location Tools|Compute Fixture"; }
        }

        public override bool SupportsImageInput
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region Protected Tools

        /// <summary>
        /// Yields a single GUID, which IsSupported passes to AreAnyGuidsEnabled.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get { yield return EzToolGuids.Location.ComputerFixture; }
        }



        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.ComputeFixture; }
        }
        #endregion


        #region IEasyBuilderToolMgr Members

        /// <summary>
        /// Returns the 16-pixel icon for small and the 32-pixel icon for large.
        /// </summary>
        public override Bitmap GetBitmap(bool large)
        {
            if (!large)
            {
                return Cognex.Explorer.IconResources.ezbv_computefx_16;
            }
            else
            {
                return Cognex.Explorer.IconResources.ezbv_computefx_32;
            }
        }

        /// <summary>
        /// Only the small group icon is specific to this tool; the large one comes from the base
        /// class.
        /// </summary>
        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
            {
                return Cognex.Explorer.IconResources.ezbv_locate_16;
            }
            else
            {
                return base.GetGroupBitmap(true);
            }
        }

        #endregion

        #region IEasyBuilderToolMgrConvert Members

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(this.EZSystem, tool, ComputeFixtureSnippetFile);
        }

        #endregion
    }

    /// <summary>
    /// ComputePoint is an instrument that takes command information from the task 
    /// editor and converts that information to perform an algorithm within its 
    /// instructions.
    /// </summary>
    public class ComputePoint : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
    {
        // Snippet file
        private const string ComputePointSnippetFile = @"EasyBuilder\ComputePoint.cxd";

        /// <summary>
        /// Same control building as ComputeFixture: one MathToolControl per expression cell, titled
        /// with the cell's edit label.
        /// </summary>
        public override List<Control> GetEditControls(EasyBuilderTool tool)
        {
            List<Control> editControls = new List<Control>();

            // get the Expression cell location
            foreach (SolmetorCellLocation loc in tool.EditExpressionCells)
            {
                // create control
                MathToolControl cont = new MathToolControl();
                cont.Init(EZSystem, tool, loc);
                cont.Text = EZSystem.GetEditCellLabel(loc, false);

                // add to list
                editControls.Add(cont);
            }

            return editControls;
        }

        #region IEasyBuilderToolMgr Members

        public override bool IsSupported
        {
            get
            {
                // Requires an enabled GUID, the snippet file and the ExtractCalibration function;
                // the order of the checks differs from ComputeFixture, but the result does not.
                return AreAnyGuidsEnabled(Guids) &&
                    SnippetFileExists(ComputePointSnippetFile) && FunctionExists("ExtractCalibration");
            }
        }

        /// <summary>
        /// Excludes two families, InSight_8000 and InSigtht_X8000, where ComputeFixture excludes
        /// only the first.
        /// </summary>
        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            return (family != EasyBuilderFamily.InSight_8000)
                && (family != EasyBuilderFamily.InSigtht_X8000);
        }

        public override int SortId
        {
            get { return 14600; }
        }

        public override bool ShowInstructions
        {
            get { return false; }
        }
        public override string Instructions
        {
            get { return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ComputePointInstructions; }
        }

        public override string Description
        {
            get { return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ComputePointDescription; }
        }

        /// <summary>
        /// Adds the tool without any region step, using the same range-limit and after-insert
        /// settings as ComputeFixture.
        /// </summary>
        public override void AddTool()
        {
            var name = EZSystem.EnglishOnlyTags ? "Point" : Cognex.InSight.EZBuilderView.Resources.EZBuilderView.Point;
            UndoToolAdd undo = new UndoToolAdd(EZSystem, ComputePointSnippetFile, name);
            undo.SetRangeLimits = false;   // don't set limits on output value
            undo.AddToolActions = new EasyBuilderAddToolActions(new EasyBuilderAddToolActions.AfterInsertSnippetAction(MathTool.InitPlotNameLocation));
            EZSystem.AddUndo(undo);
            FireEditComplete();
        }

        #endregion

        #region IEasyBuilderToolMgr Members

        public override string[] Groups
        {
            get { return new string[] { Cognex.InSight.EZBuilderView.Resources.EZBuilderView.MathAndLogicTools }; }
        }

        public override string Name
        {
            get { return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ComputePoint; }
        }

        public override string BrowseName
        {
            get { return "Math & Logic Tools|Compute Point"; }
        }

        #endregion

        #region Protected Tools

        protected override IEnumerable<Guid> Guids
        {
            get { yield return EzToolGuids.MathLogic.ComputePoint; }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.ComputePoint; }
        }

        #endregion

        #region IEasyBuilderToolMgr Members

        public override bool SupportsImageInput
        {
            get
            {
                return true;
            }
        }

        public override Bitmap GetBitmap(bool large)
        {
            if (!large)
            {
                return Cognex.Explorer.IconResources.ezbv_comppt_16;
            }
            else
            {
                return Cognex.Explorer.IconResources.ezbv_comppt_32;
            }
        }

        /// <summary>
        /// As with the other managers, only the small group icon is specific; the large one falls
        /// back to the base.
        /// </summary>
        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
            {
                return Cognex.Explorer.IconResources.ezbv_mthlgc_16;
            }
            else
            {
                return base.GetGroupBitmap(true);
            }
        }

        #endregion

        #region IEasyBuilderToolMgrConvert Members

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(this.EZSystem, tool, ComputePointSnippetFile);
        }

        #endregion
    }

    /// <summary>
    /// The ImageFilter is an instrument that takes command information from the task 
    /// editor and 
    /// converts that information to perform an algorithm within its 
    /// instructions. 
    /// </summary>
    public class ImageFilter : MeasureRegion, IEasyBuilderToolMgrConvert
    {
        // Snippet file
        private static readonly string ImageFilterSnippetFile = @"EasyBuilder\ImageFilter.cxd";

        #region IEasyBuilderToolMgr Members

        /// <summary>
        /// Also requires that the sensor supports image tools, on top of the GUID and snippet-file
        /// checks.
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                return AreAnyGuidsEnabled(Guids) &&
                    AreToolsSupported(SolmetorSupportedTools.Image) &&
                    SnippetFileExists(ImageFilterSnippetFile);
            }
        }

        public override string Description
        {
            get { return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ImageFilterDescription; }
        }

        public override string Name
        {
            get { return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ImageFilter; }
        }

        public override string BrowseName
        {
            get { return "Image Filter Tools|Filter"; }
        }

        public override int SortId
        {
            get { return 18000; }
        }
        public override string Instructions
        {
            get { return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ImageFilterInstructions; }
        }

        public override bool SupportsImageInput
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region IEasyBuilderToolMgr Members

        public override string[] Groups
        {
            get { return new string[] { Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ImageFilterTools }; }
        }

        /// <summary>
        /// Starts region definition with a 100 by 100 default size. The flags passed allow only
        /// location, width and height to be edited.
        /// </summary>
        public override void AddTool()
        {
            string toolName = EZSystem.EnglishOnlyTags ? "Filter" : Cognex.InSight.EZBuilderView.Resources.EZBuilderView.DefaultFilterName;
            DefineRegion(ImageFilterSnippetFile, toolName, new Size(100, 100), SolmetorEditFlags.Location |
                SolmetorEditFlags.Width | SolmetorEditFlags.Height);
        }

        #endregion

        #region Protected Tools

        protected override IEnumerable<Guid> Guids
        {
            get { yield return EzToolGuids.ImageFilter.Filter; }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.ImageFilter; }
        }

        #endregion

        #region IEasyBuilderToolMgr Members

        /// <summary>
        /// Being supported is not enough: the tool is shown only when the sensor also has the
        /// Filter function.
        /// </summary>
        public override bool Visible
        {
            get { return base.Visible && FunctionExists("Filter"); }
        }

        public override Bitmap GetBitmap(bool large)
        {
            if (!large)
            {
                return Cognex.Explorer.IconResources.ezbv_filtr_16;
            }
            else
            {
                return Cognex.Explorer.IconResources.ezbv_filtr_32;
            }
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
            {
                return Cognex.Explorer.IconResources.ezbv_imgfltr_16;
            }
            else
            {
                return base.GetGroupBitmap(true);
            }
        }

        #endregion

        #region IEasyBuilderToolMgrConvert Members

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(this.EZSystem, tool, ImageFilterSnippetFile);
        }


        #endregion
    }

    /// <summary>
    /// The ProductIdentificationPatMaxRedLine tool uses up to ten reference patterns to determine which feature is currently in view
    /// </summary>
    public class ProductIdentificationPatMaxRedLine : PatMaxRedLineToolMgr, IEasyBuilderToolMgrConvert
    {
        #region IEasyBuilderToolMgr Members

        public override string[] Groups
        {
            get { return new string[] { Cognex.InSight.EZBuilderView.Resources.EZBuilderView.IdentificationTools }; }
        }

        public override int SortId
        {
            get { return 9550; }
        }

        #endregion

        #region  Protected Tools

        protected override IEnumerable<Guid> Guids
        {
            get { yield return EzToolGuids.Identification.RedLinePatterns; }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.ProductIdentificationPatMaxRedLine; }
        }

        #endregion

        #region IEasyBuilderToolMgr Members

        public override string Description
        {
            get { return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.PatMaxRedLineProductIdentificationDescription; }
        }

        public override string Instructions
        {
            get { return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.PatMaxRedLineProductIdentificationInstructions; }
        }

        public override string Name
        {
            get { return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.PatMaxRedLinePatterns; }
        }

        public override string BrowseName
        {
            get { return "Identification Tools|PatMax RedLine Patterns (1-10)"; }
        }

        /// <summary>
        /// Checks the FindPatMaxRedLine function and the private snippet path defined below.
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                return AreAnyGuidsEnabled(Guids) && FunctionExists("FindPatMaxRedLine") && SnippetFileExists(SnippetFile);
            }
        }

        #endregion

        #region IEasyBuilderToolMgr Members

        /// <summary>
        /// Excludes the same two families as ComputePoint.
        /// </summary>
        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            return (family != EasyBuilderFamily.InSight_8000)
                && (family != EasyBuilderFamily.InSigtht_X8000);
        }

        /// <summary>
        /// Calls DefineRegion with only the snippet and name, so size and edit flags are whatever
        /// that overload defaults to.
        /// </summary>
        public override void AddTool()
        {
            var name = EZSystem.EnglishOnlyTags ? "ProductID" : Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ProductIDDefaultName;
            DefineRegion(SnippetFile, name);
        }

        #endregion

        public override bool SupportsImageInput
        {
            get
            {
                return true;
            }
        }

        #region Protected Variables

        /// <summary>
        /// A fixed snippet path read by IsSupported, AddTool and CreateBackup, so all three refer
        /// to the same file.
        /// </summary>
        string SnippetFile
        {
            get
            {
                return @"EasyBuilder\ProductIdentificationPatMaxRedLine5_1.cxd";
            }
        }
        #endregion


        #region IEasyBuilderToolMgr Members

        /// <summary>
        /// The small icon is specific to this tool; the large one is taken from the base class.
        /// </summary>
        public override Bitmap GetBitmap(bool large)
        {
            if (!large)
            {
                return Cognex.Explorer.IconResources.ezbv_IdPatmaxRedLine_16;
            }
            else
            {
                return base.GetBitmap(true);
            }
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
            {
                return Cognex.Explorer.IconResources.ezbv_Ident_16;
            }
            else
            {
                return base.GetGroupBitmap(true);
            }
        }


        #endregion

        #region IEasyBuilderToolMgrConvert Members

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(this.EZSystem, tool, SnippetFile);
        }

        #endregion
    }
}

/*
 * Manages a text-reading identification tool in an EasyBuilder view. It reports whether the tool
 * is supported and supplies its names, icons and instructions, and it inserts the tool as a
 * default region from a snippet file chosen by sensor version. After insertion it sizes the max
 * and min regions from the string region and selects a default font. GetEditControls builds one
 * font editor and one settings setter, which the training and fielding panels share.
 * CreateAutoTuneDialog stores the dialog in mAutoTuneDlg; while that field is set, Instructions
 * and SupportsImageInput change, and AutoTuneDlg_Closed clears it.
 */
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Internal.OcrMax;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using Cognex.Explorer;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class OCRMax : MeasureRegion, IEasyBuilderToolMgrConvert
    {
	    #region Private Variables
	    /// <summary>
	    /// Replaced on every GetEditControls call that finds a valid OCR location, and handed to
	    /// both the training and fielding controls built in that call.
	    /// </summary>
	    private OcrMaxFont mFontEditor = null;
        /// <summary>
        /// Wraps the SetOcrMaxSettings function and is seeded from the current font editor's name
        /// and settings before any control sees it.
        /// </summary>
        private OcrMaxSetter mSetter = null;
        /// <summary>
        /// Non-null only from CreateAutoTuneDialog until AutoTuneDlg_Closed runs; Instructions,
        /// SupportsImageInput, CreateExpressionEditor and the live acquisition handler all use it
        /// as the "auto tune is open" flag.
        /// </summary>
        protected AutoTuneDialog mAutoTuneDlg = null;
        /// <summary>
        /// Set by ShowHideManualSegmentHelp and forced back to false when the dialog closes, so
        /// stale character-edit instructions cannot outlive the dialog.
        /// </summary>
        private bool mManualSegmentActive = false;
	    /// <summary>
	    /// Kept so the manual segment event handler, which receives only the event arguments, can
	    /// reach the panel passed to CreateAutoTuneDialog.
	    /// </summary>
	    private IToolDirectionsControl mToolDirectionsPanel = null;
	    #endregion Private Variables

        #region Public Properties

        public override bool IsSupported
        {
            get
            {
                // All four checks must pass and are evaluated left to right with short-circuiting;
                // the snippet check uses the version-dependent SnippetFile, so support can differ
                // between connected sensors.
                return base.AreToolsSupported(SolmetorSupportedTools.OCRMax) && base.FunctionExists("OCRMax") && base.SnippetFileExists(this.SnippetFile) && base.AreAnyGuidsEnabled(this.Guids);
            }
        }

        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Every family except InspectOnly is accepted.
            return family != EasyBuilderFamily.InspectOnly;
        }

        public override string Description
        {
            get
            {
                return EZBuilderView.Resources.EZBuilderView.OcrMaxDescription;
            }
        }

        public override string Instructions
        {
            get
            {
                // Auto tune instructions take precedence over the normal text, and within auto
                // tune the manual segment flag picks character editing over region resizing.
                if (mAutoTuneDlg != null)
                {
                    if (mManualSegmentActive)
                        return EZBuilderView.Resources.EZBuilderView.OcrMaxAutoTuneCharEditInstructions;
                    else
                        return EZBuilderView.Resources.EZBuilderView.OcrMaxAutoTuneResizeInstructions;
                }

                return EZBuilderView.Resources.EZBuilderView.OcrMaxInstructions;
            }
        }

        public override bool SupportsImageInput
        {
            get
            {
                // Image input is turned off for as long as the auto tune dialog exists.
                if (mAutoTuneDlg != null)
                    return false;

                return true;
            }
        }

        public override int SortId
        {
            get { return 9450; }
        }

        #endregion Public Properties

        #region EasyBuilderSnippetMgr abstract methods

        protected override IEnumerable<Guid> Guids
        { 
            get
            {
                // The only GUID, so IsSupported's AreAnyGuidsEnabled check depends entirely on
                // this one.
                yield return EzToolGuids.Identification.OcrMax;
            }  
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.OCRMax; }
        }

        #endregion EasyBuilderSnippetMgr abstract methods

        #region IEasyBuilder methods

        public override string Name
        {
            get
            {
                return EZBuilderView.Resources.EZBuilderView.OcrMax;
            }
        }

        public override string BrowseName
        {
            get
            {
                // Returned verbatim rather than from resources, unlike Name.
                return @"Identification Tools|Read Text (OCRMax)";
            }
        }

        public override void  AddTool()
        {
            // With English-only tags the fixed "Text" is used instead of the localized default, so
            // the generated name does not depend on the interface language.
            string baseName = this.EZSystem.EnglishOnlyTags ? "Text" : EZBuilderView.Resources.EZBuilderView.OcrMaxDefaultName;

            // The new region starts at 300 by 100 and is inserted from the snippet file matching
            // the sensor version.
            DefineRegion(this.SnippetFile, baseName, new Size(300, 100));
        }
        /// <summary>
        /// Returns an empty list when the tool has no valid OCR location; otherwise it adds the
        /// training control, the fielding control and, when tagged, a secondary results table, in
        /// that order.
        /// </summary>
        public override List<System.Windows.Forms.Control> GetEditControls(EasyBuilderTool tool)
        {
            List<System.Windows.Forms.Control> controls = new List<System.Windows.Forms.Control>();

            // Stays empty when no cell exists at the OCR location; the font editor and both
            // controls are then initialized with the empty expression.
            string expression = string.Empty;
	        if (tool.OcrMaxLocation.IsValid)
            {
                SolmetorCell cell = this.EZSystem.InSight.Results.Cells[tool.OcrMaxLocation];
                if (cell != null)
                {
                    expression = cell.GetExpression();
                }

                // Insight, location and expression must be set before QueryAll, because the setter
                // below reads the name and settings that QueryAll fills in.
                mFontEditor = new OcrMaxFont();
                mFontEditor.InSight = this.EZSystem.InSight;
                mFontEditor.CellLocation = tool.OcrMaxLocation;
                mFontEditor.Expression = expression;
                mFontEditor.QueryAll();

                SolmetorFunction setterFunction = this.EZSystem.InSight.GetInternalIsp().FunctionTable.FindFunction("SetOcrMaxSettings");
                mSetter = new OcrMaxSetter(setterFunction);
                // Seeded before either control is created, so both start from the same values.
                mSetter.UpdateArgumentValues(mFontEditor.Name, mFontEditor.OcrMaxSettings);

	            OCRMaxFontControl fontControl = new OCRMaxFontControl();
                fontControl.Text = EZBuilderView.Resources.EZBuilderView.Training;
                fontControl.InSight = this.EZSystem.InSight;
                fontControl.Display = this.EZSystem.Display;
                fontControl.OcrTool = tool;
	            fontControl.OcrFont = mFontEditor;
                fontControl.OcrSetter = mSetter;
                fontControl.LibrarySnippet = this.EZSystem.OCRMaxFontLibrary;
                // Training and fielding receive the same editor and setter instances, so a change
                // made through one is seen by the other.
                fontControl.Initialize(expression);
	            controls.Add(fontControl);

	            OCRMaxFieldingControl fieldControl = new OCRMaxFieldingControl();
	            fieldControl.Text = EZBuilderView.Resources.EZBuilderView.Fielding;
	            fieldControl.InSight = this.EZSystem.InSight;
	            fieldControl.Display = this.EZSystem.Display;
	            fieldControl.OcrTool = tool;
                fieldControl.Initialize(mFontEditor, mSetter);
	            controls.Add(fieldControl);

	            // The table is added only when both the start and the end tags resolve; the range
	            // spans from start to end.
	            SolmetorCellLocation coiStart = tool.FindTaggedLocation("SecondaryListStart");
	            SolmetorCellLocation coiEnd = tool.FindTaggedLocation("SecondaryListEnd");
	            if (coiStart.IsValid && coiEnd.IsValid)
	            {
	                SecondaryTable sc = new SecondaryTable();

	                // The first column is left-aligned and the next two right-aligned; alignment
	                // is set before Initialize.
	                sc.SetColumnAlignment(0, ContentAlignment.MiddleLeft);
	                sc.SetColumnAlignment(1, ContentAlignment.MiddleRight);
	                sc.SetColumnAlignment(2, ContentAlignment.MiddleRight);

	                sc.Initialize(this.EZSystem, tool, new SolmetorCellRange(coiStart, coiEnd));
	                controls.Add(sc);

	                // The table caption comes from the start cell's comment when the cell and a
	                // comment both exist; otherwise the control keeps its default text.
	                if (this.EZSystem.InSight.Results.Cells[coiStart] != null)
	                {
	                    SolmetorComment comment = EasyBuilderSnippet.GetCellComment(this.EZSystem.InSight, coiStart);
	                    if (comment != null)
	                    {
	                        sc.Text = comment.Text;
	                    }
	                }
	            }
	        }

            return controls;
        }

        public override string[] Groups
        {
            get { return new string[] { Cognex.InSight.EZBuilderView.Resources.EZBuilderView.IdentificationTools }; }
        }

        public override Bitmap GetBitmap(bool large)
        {
            // Only the small icon is overridden; the large one falls through to the base class.
            if (large == false)
                return IconResources.ezbv_Idtxt_16;
            else
                return base.GetBitmap(large);
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
                return IconResources.ezbv_Ident_16;
            else
                return base.GetGroupBitmap(large);
        }

        #endregion IEasyBuilder methods

        #region Implementation helpers

        private string SnippetFile
        {
            get
            {
                // Thresholds are checked from newest to oldest, and the first one the sensor meets
                // wins; for example, a 4.8.x sensor fails the five-part 4.9 comparison, passes the
                // 4.8.0 one and gets OCRMax4_8_0.cxd, while anything below 4.7.1 gets OCRMax.cxd.
                if (this.EZSystem.InSight.Sensor.Version.CompareTo(4, 9, 0, 1, 483) >= 0)
                    return @"EasyBuilder\OCRMax4_9_0.cxd";
                else if (this.EZSystem.InSight.Sensor.Version.CompareTo(4, 8, 0) >= 0)
                    return @"EasyBuilder\OCRMax4_8_0.cxd";
                else if (this.EZSystem.InSight.Sensor.Version.CompareTo(4, 7, 1) >= 0)
                    return @"EasyBuilder\OCRMax4_7_1.cxd";
                else
                    return @"EasyBuilder\OCRMax.cxd";
            }
        }

        #endregion Implementation helpers

        #region Public interfaces

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup records the same version-dependent snippet file used for insertion.
            return new EasyBuilderToolBackup(this.EZSystem, tool, this.SnippetFile);
        }

        #endregion Public interfaces

        #region Auto tune protected

        /// <summary>
        /// Returns null when no dialog exists; otherwise it reads the tool from the dialog's Tag,
        /// so it must run after CreateAutoTuneDialog has set Tag.
        /// </summary>
        private ISolmetorOcrMaxExpressionEditor CreateExpressionEditor()
        {
            if (mAutoTuneDlg == null)
                return null;

            EasyBuilderTool tool = (EasyBuilderTool)mAutoTuneDlg.Tag;
            return new OCRMaxExpressionEditor(this.EZSystem.InSight, tool.OcrMaxLocation);
        }

        /// <summary>
        /// The caller must ensure a cell exists at the tool's OCR location, because a missing cell
        /// makes this throw.
        /// </summary>
        protected string GetOcrMaxExpression(EasyBuilderTool tool)
        {
            SolmetorCell expressionCell = this.EZSystem.InSight.Results.Cells[tool.OcrMaxLocation];
            return expressionCell.Expression;
        }

        /// <summary>
        /// Returns silently when the region tag, the OCR location or a displayable region graphic
        /// is missing; otherwise it narrows editing to that single region and shows the directions
        /// panel.
        /// </summary>
        private void AutoTuneEditRegion(EasyBuilderTool tool, IToolDirectionsControl toolDirectionsPanel)
        {
            SolmetorCellLocation location = tool.FindTaggedLocation("Tag:Region");
            if (!location.IsValid)
                return;

            if (!tool.OcrMaxLocation.IsValid)
                return;

            List<SolmetorEditableDisplayGraphic> graphics = tool.GetEditGraphics();
            if (graphics == null || graphics.Count == 0)
            {
                return;
            }

            SolmetorEditableDisplayGraphic editableRegion = (from SolmetorEditableDisplayGraphic g in tool.GetEditGraphics() where g is SolmetorDisplayableRegion select g).FirstOrDefault();
            if (editableRegion == null)
                return;

            // The same list is cleared and reused, so graphics[0] is the region passed to the
            // display as the selected graphic.
            graphics.Clear();
            graphics.Add(editableRegion);

            this.EZSystem.InSight.GetInternalIsp().SendGetGraphics(new SolmetorCellRange(tool.OcrMaxLocation), true);
            // The completion callback captures the same panel shown below, so the panel that
            // completion hides is the one that was shown.
            this.EZSystem.Display.EditInternalGraphics(graphics, graphics[0], null, (object sender, SolmetorEditEventArgs arg) =>
            {
                AutoTuneEditRegion_Completed(arg, toolDirectionsPanel);
            });

            // Directions are shown only after the edit has started, and
            // AutoTuneEditRegion_Completed hides them.
            if (toolDirectionsPanel != null)
            {
                toolDirectionsPanel.EZSystem = this.EZSystem;
                toolDirectionsPanel.ToolManager = this;
                toolDirectionsPanel.ShowDirections();
            }
        }

        private void AutoTuneEditRegion_Completed(SolmetorEditEventArgs args, IToolDirectionsControl toolDirectionsPanel)
        {
	        ISolmetorEditableDisplayGraphic [] graphics = args.Value as ISolmetorEditableDisplayGraphic[];
            if (graphics == null)
                return;

            if (this.EZSystem.InSight.State == SolmetorInSightState.Disconnected)
                return;

            try
            {
                // Each edited graphic is written back to the sensor one at a time; a communication
                // failure stops the remaining writes.
                foreach (ISolmetorEditableDisplayGraphic g in graphics)
                {
                    this.EZSystem.InSight.SetEditGraphic(g.InSightGraphic);
                }
            }
            catch (SolmetorCommunicationException ex)
            {
                // If the sensor goes offline while we're saving the edit
                // region (due to a program download that wipes the results
                // buffer), we can get one of these exceptions.
                System.Diagnostics.Debug.WriteLine("solmetorException getting OCRMax expression: " + ex.Message);
            }

            // Reached after a caught communication exception too, so the panel is still hidden.
            if (toolDirectionsPanel != null)
            {
                toolDirectionsPanel.HideDirections();
            }
        }

        /// <summary>
        /// Returns false when the tag or cell is missing or the cell is neither an int nor a float;
        /// a nonzero value means read-only. Floats are truncated, so 0.5 becomes 0 and gives false.
        /// Any exception gives true, which treats the font as read-only.
        /// </summary>
        protected bool IsSelectedFontReadOnly(EasyBuilderTool tool)
        {
            try
            {
                SolmetorCellLocation location = tool.FindTaggedLocation("OCRMaxFontReadOnly");
                if (!location.IsValid)
                    return false;

                int enabled = 0;
                SolmetorCell cell = this.EZSystem.InSight.Results.Cells[location];
                if (cell != null)
                {
                    if (cell is SolmetorCellInt)
                        enabled = (cell as SolmetorCellInt).Value;
                    else if (cell is SolmetorCellFloat)
                        enabled = (int)(cell as SolmetorCellFloat).Value;
                }
                return enabled != 0;
            }
            catch
            {
                return true;
            }
        }

        #endregion Auto tune protected

        #region Auto tune public

        /// <summary>
        /// Builds the dialog without showing it and returns it. Tag must be assigned before
        /// CreateExpressionEditor runs, because that method reads the tool from Tag. The live
        /// acquisition and manual segment subscriptions made here are removed in
        /// AutoTuneDlg_Closed.
        /// </summary>
        public Form CreateAutoTuneDialog(EasyBuilderTool tool, SolmetorCellLocation ocrMaxLocation, IToolDirectionsControl toolDirectionsPanel)
        {
            // Read before the dialog exists, so a missing OCR cell throws before any field is
            // changed.
            string expression = GetOcrMaxExpression(tool);
            mAutoTuneDlg = new AutoTuneDialog(false);
            mAutoTuneDlg.Tag = tool;
            mAutoTuneDlg.InSight = this.EZSystem.InSight;
            mAutoTuneDlg.Display = this.EZSystem.Display;
            mAutoTuneDlg.CellLocation = ocrMaxLocation;
            mAutoTuneDlg.ReadOnlyFont = IsSelectedFontReadOnly(tool);
            mAutoTuneDlg.ExpressionEditor = this.CreateExpressionEditor();
            mAutoTuneDlg.EditRegionFunc = delegate ()
            {
                AutoTuneEditRegion(tool, toolDirectionsPanel);
            };
            // Region editing starts disabled during live acquisition and is re-evaluated by
            // AutoTune_LiveAcquisitionChanged.
            mAutoTuneDlg.EditRegionEnable = CanEditAutoTuneRegion();
            mAutoTuneDlg.Initialize(expression);
            mAutoTuneDlg.FormClosed += new FormClosedEventHandler(AutoTuneDlg_Closed);
            mAutoTuneDlg.InSight.LiveAcquisitionChanged += AutoTune_LiveAcquisitionChanged;
            mToolDirectionsPanel = toolDirectionsPanel;
            mAutoTuneDlg.ManualSegmentActiveChanged += new EventHandler<AutoTuneManualSegmentActiveChangedEventArgs>(AutoTuneDlg_ManualSegmentActiveChanged);
            return mAutoTuneDlg;
        }

        public string GetAutoTuneDialogInstructions()
        {
            // Always empty; the instructions come from the Instructions property instead.
            return string.Empty;
        }

        private void ShowHideManualSegmentHelp(IToolDirectionsControl toolDirectionsPanel, bool show)
        {
            // The flag is updated before the null check, so Instructions reflects the manual
            // segment state even when there is no panel.
            mManualSegmentActive = show;

            if (toolDirectionsPanel == null)
                return;

            if (show)
            {
                toolDirectionsPanel.EZSystem = this.EZSystem;
                toolDirectionsPanel.ToolManager = this;
                toolDirectionsPanel.ShowDirections();
            }
            else
                toolDirectionsPanel.HideDirections();
        }

        private void AutoTuneDlg_ManualSegmentActiveChanged(object sender, AutoTuneManualSegmentActiveChangedEventArgs args)
        {
            // Uses the stored panel because the event does not carry one.
            ShowHideManualSegmentHelp(mToolDirectionsPanel, args.Active);
        }

        protected void AutoTuneDlg_Closed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (mAutoTuneDlg == null)
                    return;

                // Unsubscribed before InSight is nulled, since the handler was attached through
                // the dialog's InSight reference.
                mAutoTuneDlg.InSight.LiveAcquisitionChanged -= AutoTune_LiveAcquisitionChanged;

                mAutoTuneDlg.InSight = null;
                mAutoTuneDlg.Display = null;
                mAutoTuneDlg.FormClosed -= AutoTuneDlg_Closed;
                mAutoTuneDlg.ManualSegmentActiveChanged -= new EventHandler<AutoTuneManualSegmentActiveChangedEventArgs>(AutoTuneDlg_ManualSegmentActiveChanged);
            }
            finally
            {
                // The finally block clears the flag and the dialog reference even if unhooking
                // throws, which restores the normal Instructions and SupportsImageInput.
                mManualSegmentActive = false;
                mAutoTuneDlg = null;
            }
        }

        private bool CanEditAutoTuneRegion()
        {
            // False when no system is attached, and also while live acquisition is running.
            return this.EZSystem != null && !this.EZSystem.InSightLiveAcquisition;
        }

        private void AutoTune_LiveAcquisitionChanged(object sender, EventArgs e)
        {
            if (mAutoTuneDlg != null)
            {
                // Re-evaluated on every live acquisition change while the dialog exists.
                mAutoTuneDlg.EditRegionEnable = CanEditAutoTuneRegion();
            }
        }

        #endregion Auto tune public

        #region EZBuilderView

        /// <summary>
        /// Derives the MaxRegion and MinRegion graphics from the StringRegion and writes them to
        /// the sensor. It does nothing without a string region graphic; the max and min regions are
        /// each optional and handled independently. The max region becomes a square as tall as the
        /// string, placed at the string's far end; the min region takes only the string's location
        /// and angle.
        /// </summary>
        private void InitOcrMax(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            // Copy the String region to the Max region.
            SolmetorCellEditRegion stringRegion = null;
            SolmetorCellLocation stringRegionLocation = tool.FindTaggedLocation("StringRegion");
            if (stringRegionLocation.IsValid)
            {
                stringRegion = system.InSight.Results.Cells[stringRegionLocation] as SolmetorCellEditRegion;
            }

            SolmetorCellEditRegion maxEditRegion = null;
            SolmetorCellLocation maxEditRegionLocation = tool.FindTaggedLocation("MaxRegion");
            if (maxEditRegionLocation.IsValid)
            {
                maxEditRegion = system.InSight.Results.Cells[maxEditRegionLocation] as SolmetorCellEditRegion;
            }

            SolmetorCellEditRegion minEditRegion = null;
            SolmetorCellLocation minEditRegionLocation = tool.FindTaggedLocation("MinRegion");
            if (minEditRegionLocation.IsValid)
            {
                minEditRegion = system.InSight.Results.Cells[minEditRegionLocation] as SolmetorCellEditRegion;
            }

            if (stringRegion != null)
            {
                EasyEditRegion editRegionString = new EasyEditRegion(stringRegionLocation);
                SolmetorDisplayableRegion editableGraphicString = editRegionString.GetGraphic(system.InSight.Results.Cells) as SolmetorDisplayableRegion;
                if (editableGraphicString != null)
                {
                    if (maxEditRegion != null)
                    {
                        EasyEditRegion editRegionMax = new EasyEditRegion(maxEditRegionLocation);
                        SolmetorDisplayableRegion editableGraphicMax = editRegionMax.GetGraphic(system.InSight.Results.Cells) as SolmetorDisplayableRegion;
                        if (editableGraphicMax != null)
                        {
                            // For example, a string height of 40 gives a 40 by 40 max box.
                            double d = editableGraphicString.Region.Height;
                            // The curve is added to the angle, so on a curved string the box
                            // follows the direction at the arc's end.
                            double ang = editableGraphicString.Region.Angle + editableGraphicString.Region.Curve;

                            editableGraphicMax.Region.Height = (float)d;
                            editableGraphicMax.Region.Width = editableGraphicMax.Region.Height;  // Make box
                            editableGraphicMax.Region.Angle = (float)ang;

                            double row = 0.0, col = 0.0;
                            // Straight case: moves from the string location along its angle by the
                            // string width minus the box width. With width 200, box 40 and angle
                            // 0, the column grows by 160 and the row stays the same; at 90 degrees
                            // the row falls by 160 instead.
                            if (editableGraphicString.Region.Curve == 0)
                            {
                                double ar = editableGraphicString.Region.Angle * Math.PI / 180.0;
                                row = editableGraphicString.Region.Location.Row - (editableGraphicString.Region.Width - editableGraphicMax.Region.Width) * Math.Sin(ar);
                                col = editableGraphicString.Region.Location.Column + (editableGraphicString.Region.Width - editableGraphicMax.Region.Width) * Math.Cos(ar);
                            }
                            else
                            {
                                // Curved case, kept separate so a zero curve never divides: the
                                // width is treated as arc length, so l is the radius. With a 90
                                // degree curve and width 157, l ≈ 100, and a height of 40 gives l2
                                // = 80. The code steps to tRow/tCol, rotates by the arc to the end
                                // point, then steps back one box width along the box angle.
                                double ar = editableGraphicString.Region.Angle * Math.PI / 180.0;
                                double arc = editableGraphicString.Region.Curve * Math.PI / 180.0;
                                double l = editableGraphicString.Region.Width / arc;
                                double l2 = l - editableGraphicString.Region.Height / 2;
                                double tRow = editableGraphicString.Region.Location.Row - l2 * Math.Cos(ar);
                                double tCol = editableGraphicString.Region.Location.Column - l2 * Math.Sin(ar);

                                double a2 = ar + arc;
                                row = tRow + l2 * Math.Cos(a2);
                                col = tCol + l2 * Math.Sin(a2);

                                double a4 = editableGraphicMax.Region.Angle * Math.PI / 180.0;
                                row += editableGraphicMax.Region.Width * Math.Sin(a4);
                                col -= editableGraphicMax.Region.Width * Math.Cos(a4);
                            }

                            // The location is set last, after size and angle, and the finished
                            // region is then sent to the sensor.
                            editableGraphicMax.Region.Location = new SolmetorImageLocation(row, col);
                            system.InSight.SetEditGraphic(editableGraphicMax.Region);
                        }
                    }

                    if (minEditRegion != null)
                    {
                        EasyEditRegion editRegionMin = new EasyEditRegion(minEditRegionLocation);
                        SolmetorDisplayableRegion editableGraphicMin = editRegionMin.GetGraphic(system.InSight.Results.Cells) as SolmetorDisplayableRegion;
                        if (editableGraphicMin != null)
                        {
                            // The min region keeps its own size and copies only position and
                            // rotation.
                            editableGraphicMin.Region.Location = editableGraphicString.Region.Location;
                            editableGraphicMin.Region.Angle = editableGraphicString.Region.Angle;
                            system.InSight.SetEditGraphic(editableGraphicMin.Region);
                        }
                    }
                }
            }
        }

        protected override void OnBeforeInsertSnippet(EasyBuilderSystem system)
        {
            base.OnBeforeInsertSnippet(system);

            // The font library snippet is loaded only from 4.7.1 on, the same threshold from which
            // SnippetFile picks the newer snippets.
            if (system.InSight.Sensor.Version.CompareTo(4, 7, 1) >= 0)
            {
                OcrMaxLibrarySnippet.LoadSnippet(system);
            }
        }

        protected override void OnAfterInsertSnippet(Cognex.InSight.Controls.Display.EZBuilder.EasyBuilderSystem system, Cognex.InSight.Controls.Display.EZBuilder.EasyBuilderTool tool)
        {
            base.OnAfterInsertSnippet(system, tool);

            // Regions are initialized before the default font is chosen.
            this.InitOcrMax(system, tool);

            // When no font library is loaded, default font selection is skipped.
            system.OCRMaxFontLibrary?.SelectDefaultFont(tool);
        }

        #endregion EZBuilderView
    }
}

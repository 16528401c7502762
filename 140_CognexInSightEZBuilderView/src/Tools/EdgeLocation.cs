/*
 * Lets the user turn a line shown on the image into a new edge-location tool. AddTool gathers
 * candidate lines and hands them to the display for interactive picking. It also subscribes to
 * ResultsChanged so the candidates are rebuilt while editing. OnGraphicChanged keeps track of the
 * one picked line. FindEdgeCompleted ends the session; on accept with a line picked, it builds a
 * 20-unit-high region along that line and adds the tool as an undoable step. mEditGraphics being
 * non-null marks an active edit session, and the refresh methods do nothing outside one.
 */
using Cognex.Explorer;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class EdgeLocation : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
    {
        /// <summary>
        /// Same snippet path is used by the IsSupported check, the undoable tool add and
        /// CreateBackup, so changing it affects all three.
        /// </summary>
        private static readonly string EdgeLocationSnippetFile = "EasyBuilder\\EdgeLocation.cxd";

        /// <summary>
        /// These tags are appended to whatever the base class already reports for both OPC and
        /// EasyView.
        /// </summary>
        private static readonly string[] sTagList = new string[7] { "Tag:Angle Range", "Tag:Edge Contrast", "Tag:Edge Transition", "Tag:Edge Width", "Tag:Find By", "Tag:Normalize Score", "Tag:Region" };

        /// <summary>
        /// Set by AddTool and reset to null by FindEdgeCompleted; ClearEditGraphics and
        /// UpdateEditGraphics test it for null to know whether editing is in progress.
        /// </summary>
        private List<SolmetorEditableDisplayGraphic> mEditGraphics;

        /// <summary>
        /// Holds at most one graphic, because OnGraphicChanged clears it before every add.
        /// </summary>
        private readonly List<SolmetorEditableDisplayGraphic> mSelectedGraphics = new List<SolmetorEditableDisplayGraphic>();

        /// <summary>
        /// All four checks must pass: an enabled GUID, both Edge and Locator support, the
        /// ExtractCalibration function, and the snippet file.
        /// </summary>
        public override bool IsSupported => AreAnyGuidsEnabled(Guids) && AreToolsSupported(SolmetorSupportedTools.Edge, SolmetorSupportedTools.Locator) && FunctionExists("ExtractCalibration") && SnippetFileExists(EdgeLocationSnippetFile);

        public override int SortId => 1200;

        public override string Instructions => EZBuilderView.Resources.EZBuilderView.EdgeLocationInstructions;

        public override string Description
        {
            get
            {
                // Pass/fail-only systems get a different description text; a null EZSystem falls
                // through to the normal one.
                if (base.EZSystem != null && base.EZSystem.PassFailResultsOnly)
                {
                    return EZBuilderView.Resources.EZBuilderView.EdgeLocationDescriptionPassFailOnly;
                }
                return EZBuilderView.Resources.EZBuilderView.EdgeLocationDescription;
            }
        }

        public override bool IsLocateTool => true;

        public override bool IsInspectTool => false;

        public override string[] Groups => new string[1] { EZBuilderView.Resources.EZBuilderView.LocationTools };

        public override string Name => EZBuilderView.Resources.EZBuilderView.Edge;

        public override string BrowseName => "Location Tools|Edge";

        protected override IEnumerable<Guid> Guids => EzToolGuids.Location.Edge;

        protected override EasyBuilderSnippetMgrIndex Index => EasyBuilderSnippetMgrIndex.EdgeLocation;

        public override bool SupportsImageInput => true;

        public override IEnumerable<string> GetOpcTagList()
        {
            return base.GetOpcTagList().Concat(sTagList);
        }

        public override IEnumerable<string> GetEasyViewTagList()
        {
            return base.GetEasyViewTagList().Concat(sTagList);
        }

        /// <summary>
        /// Tool line outputs come first in the result, followed by the lines found in the source
        /// image that are not similar to any of those outputs, so the same edge is not offered
        /// twice.
        /// </summary>
        private List<SolmetorEditableDisplayGraphic> GetGraphics()
        {
            List<SolmetorEditableDisplayGraphic> list = new List<SolmetorEditableDisplayGraphic>();
            // Lines detected in the current source image; entries are removed from this list below
            // as duplicates of tool outputs are found.
            List<SolmetorEditableDisplayGraphic> list2 = base.EZSystem.FindLines(base.SourceImage);
            foreach (EasyBuilderTool tool in base.EZSystem.Tools)
            {
                EasyEditRange[] outputs = tool.GetOutputs();
                foreach (EasyEditRange easyEditRange in outputs)
                {
                    if (easyEditRange.Shape == EasyEditShapes.Line)
                    {
                        SolmetorEditableDisplayGraphic graphic = easyEditRange.GetGraphic(base.EZSystem.InSight.Results.Cells);
                        if (graphic != null)
                        {
                            graphic.Color = UnselectedColor;
                            graphic.SelectedColor = SelectedColor;
                            graphic.EditBounds = EditBounds;
                            if (graphic is SolmetorDisplayableLine)
                            {
                                SolmetorDisplayableLine l = (SolmetorDisplayableLine)graphic;
                                // Walks backwards so RemoveAt does not shift an unvisited entry
                                // into the current index.
                                for (int num = list2.Count - 1; num >= 0; num--)
                                {
                                    SolmetorDisplayableLine l2 = list2[num] as SolmetorDisplayableLine;
                                    if (GraphicMath.LinesAreSimilar(l, l2))
                                    {
                                        list2.RemoveAt(num);
                                    }
                                }
                            }
                            list.Add(graphic);
                        }
                    }
                }
            }
            list.AddRange(list2);
            return list;
        }

        /// <summary>
        /// During live acquisition the results change constantly, so the candidates are removed
        /// instead of being rebuilt on every update.
        /// </summary>
        private void EZSystem_ResultsChanged(object sender, EventArgs e)
        {
            if (base.EZSystem != null)
            {
                if (base.EZSystem.InSightLiveAcquisition)
                {
                    ClearEditGraphics();
                }
                else
                {
                    UpdateEditGraphics();
                }
            }
        }

        private void ClearEditGraphics()
        {
            if (mEditGraphics != null)
            {
                // Selection and focus are cleared before the graphics are removed, so neither one
                // refers to a graphic that is no longer on the display.
                mSelectedGraphics.Clear();
                base.EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null);
                foreach (SolmetorEditableDisplayGraphic mEditGraphic in mEditGraphics)
                {
                    base.EZSystem.Display.InteractiveGraphics.EditGraphicRemove(mEditGraphic);
                }
                mEditGraphics.Clear();
            }
        }

        /// <summary>
        /// Only rebuilds while an edit session is open; after FindEdgeCompleted sets the list to
        /// null, source image or result changes leave the display alone.
        /// </summary>
        private void UpdateEditGraphics()
        {
            if (mEditGraphics != null)
            {
                ClearEditGraphics();
                mEditGraphics = GetGraphics();
                foreach (SolmetorEditableDisplayGraphic mEditGraphic in mEditGraphics)
                {
                    base.EZSystem.Display.InteractiveGraphics.EditGraphicAdd(mEditGraphic, false);
                }
            }
        }

        protected override void OnSourceImageChanged()
        {
            base.OnSourceImageChanged();
            UpdateEditGraphics();
        }

        public override void AddTool()
        {
            mEditGraphics = GetGraphics();
            mSelectedGraphics.Clear();
            _ = base.EZSystem.InSight.Results.Image;
            // Subscribed for the length of the edit session and removed in FindEdgeCompleted.
            base.EZSystem.ResultsChanged += EZSystem_ResultsChanged;
            // OnGraphicChanged tracks the selection, and FindEdgeCompleted runs when the user
            // accepts or cancels.
            base.EZSystem.Display.EditInternalGraphics(mEditGraphics, null, OnGraphicChanged, FindEdgeCompleted);
        }

        private void OnGraphicChanged(object sender, SolmetorEditEventArgs e)
        {
            // A null value means nothing is selected, so an accept that follows will not add a
            // tool.
            if (e.Value == null)
            {
                mSelectedGraphics.Clear();
            }
            else if (e.Value is SolmetorEditableDisplayGraphic)
            {
                SolmetorEditableDisplayGraphic solmetorEditableDisplayGraphic = e.Value as SolmetorEditableDisplayGraphic;
                mSelectedGraphics.Clear();
                mSelectedGraphics.Add(solmetorEditableDisplayGraphic);
            }
        }

        private void FindEdgeCompleted(object sender, SolmetorEditEventArgs e)
        {
            // Unsubscribes whether the edit was accepted or cancelled, so later result changes no
            // longer reach this instance.
            base.EZSystem.ResultsChanged -= EZSystem_ResultsChanged;
            if (e.Accept && mSelectedGraphics.Count == 1 && mSelectedGraphics[0] is SolmetorDisplayableLine solmetorDisplayableLine)
            {
                // Adds 90 degrees to the line's direction to get the perpendicular. The degree
                // value goes to the region, and the radian value is used for sin/cos. For example,
                // a returned angle of 0 gives 90 degrees and pi/2 radians, with sin 1 and cos 0.
                double num = EasyBuilderSystem.PointToPointAngle(solmetorDisplayableLine.Line.StartPoint, solmetorDisplayableLine.Line.EndPoint) + 90.0;
                float angle = (float)(num * 3.1415926535897931 / 180.0);
                float num2 = EasyBuilderSystem.PointToPointDist(solmetorDisplayableLine.Line.StartPoint, solmetorDisplayableLine.Line.EndPoint);
                // Moves the start point 10 units, half of the 20-unit region height, along the
                // perpendicular. With the 90-degree example the row grows by 10 and the column is
                // unchanged.
                SolmetorImageLocation startLocation = new SolmetorImageLocation(solmetorDisplayableLine.Line.StartPoint.Row + 10.0 * Math.Sin(angle), solmetorDisplayableLine.Line.StartPoint.Column - 10.0 * Math.Cos(angle));
                // Region length equals the picked line's length, its height is 20, and its
                // rotation is the perpendicular angle in degrees.
                SolmetorGraphicRegion obj = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, startLocation, num2, 20f, (float)num, 0f, string.Empty);
                SolmetorGraphic[] newGraphics = new SolmetorGraphic[1] { obj };
                // With English-only tags the base name stays "Edge"; otherwise the localized
                // default name is used.
                string tagBase = (base.EZSystem.EnglishOnlyTags ? "Edge" : EZBuilderView.Resources.EZBuilderView.EdgeLocationDefaultName);
                // Adding through the undo stack makes the new tool undoable, and
                // InitFindToolThreshold runs as part of the add.
                base.EZSystem.AddUndo(new UndoToolAdd(base.EZSystem, EdgeLocationSnippetFile, tagBase)
                {
                    SourceImageCellLocation = SourceImageCellLocation,
                    Graphics = newGraphics,
                    AddToolActions = new EasyBuilderAddToolActions(EasyBuilderSystem.InitFindToolThreshold)
                });
            }
            // Clearing the list ends the edit session before the completion event is raised.
            mEditGraphics = null;
            FireEditComplete();
        }

        public override Bitmap GetBitmap(bool large)
        {
            // Only the small icon is overridden; large requests fall back to the base class image.
            if (!large)
            {
                return IconResources.ezbv_locvertln_16;
            }
            return base.GetBitmap(large: true);
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
            {
                return IconResources.ezbv_locate_16;
            }
            return base.GetGroupBitmap(large: true);
        }

        /// <summary>
        /// The backup is tied to the same snippet file the tool is created from.
        /// </summary>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(base.EZSystem, tool, EdgeLocationSnippetFile);
        }
    }
}

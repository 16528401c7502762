/*
 * Offers candidate circles and turns a single accepted selection into an undoable tool addition
 * with an annulus region. The candidates are the circle outputs of existing tools plus circles
 * found in the source image that don't duplicate them. AddTool builds the candidates, subscribes
 * to EZSystem.ResultsChanged and starts the edit session. DefineCircleChanged tracks the
 * selection, and DefineCircleCompleted unsubscribes, records the tool when valid and fires edit
 * complete. A non-null mEditGraphics marks an active session.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Tools;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Behaviors
{
    internal class SmartFeaturesCircleBehavior : GraphicSelectionBehavior
    {
        /// <summary>
        /// Null outside a session, which makes ClearEditGraphics and UpdateEditGraphics do nothing.
        /// </summary>
        private List<SolmetorEditableDisplayGraphic> mEditGraphics;
        /// <summary>
        /// Holds at most one graphic, since DefineCircleChanged clears it before each add.
        /// </summary>
        private readonly List<SolmetorEditableDisplayGraphic> mSelectedGraphics = new List<SolmetorEditableDisplayGraphic>();

        public SmartFeaturesCircleBehavior(IEasyBuilderSetupBehaviorTool tool) : base(tool)
        {
        }

        /// <summary>
        /// Selection and focus are dropped before the graphics are removed. The list is emptied
        /// rather than nulled, so candidates cleared under live acquisition come back on the next
        /// result change once live acquisition is off.
        /// </summary>
        private void ClearEditGraphics()
        {
            if (mEditGraphics != null)
            {
                mSelectedGraphics.Clear();
                EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null);
                foreach (SolmetorEditableDisplayGraphic graphic in mEditGraphics)
                {
                    EZSystem.Display.InteractiveGraphics.EditGraphicRemove(graphic, false);
                }
                mEditGraphics.Clear();
            }
        }

        private void UpdateEditGraphics()
        {
            if (mEditGraphics != null)
            {
                // Rebuilding discards the current selection, because ClearEditGraphics empties
                // mSelectedGraphics.
                ClearEditGraphics();

                mEditGraphics = GetGraphics();
                foreach (SolmetorEditableDisplayGraphic graphic in mEditGraphics)
                {
                    EZSystem.Display.InteractiveGraphics.EditGraphicAdd(graphic, false);
                }
            }
        }

        /// <summary>
        /// Tool outputs come first and found circles after. Found circles similar to any tool
        /// circle are dropped, so found A, B and C plus one tool circle similar to B yields [tool
        /// circle, A, C].
        /// </summary>
        private List<SolmetorEditableDisplayGraphic> GetGraphics()
        {
            var graphics = new List<SolmetorEditableDisplayGraphic>();

            var circles = EZSystem.FindCircles(mTool.SourceImage);
            foreach (var tool in EZSystem.Tools)
            {
                var outputs = tool.GetOutputs();
                foreach (var output in outputs)
                {
                    if (output.Shape == EasyEditShapes.Circle)
                    {
                        // Circle outputs without a graphic are skipped; graphics that aren't
                        // displayable circles are still offered but take no part in
                        // de-duplication.
                        SolmetorEditableDisplayGraphic eGraphic = output.GetGraphic(EZSystem.InSight.Results.Cells);
                        if (eGraphic != null)
                        {
                            mTool.SetupDisplayableGraphic(eGraphic);
                            
                            if (eGraphic is SolmetorDisplayableCircle)
                            {
                                var eCircle = (SolmetorDisplayableCircle)eGraphic;
                                // Iterates backward so RemoveAt doesn't shift unvisited entries.
                                for (int i = circles.Count - 1; i >= 0; i--)
                                {
                                    var c = circles[i] as SolmetorDisplayableCircle;
                                    if (MeasureDistance.CirclesAreSimilar(eCircle, c))
                                    {
                                        circles.RemoveAt(i);
                                    }
                                }
                            }

                            graphics.Add(eGraphic);
                        }
                    }
                }
            }

            graphics.AddRange(circles);

            return graphics;
        }

        private void DefineCircleChanged(object sender, SolmetorEditEventArgs e)
        {
            // A null value means nothing is selected; non-graphic values leave the selection
            // unchanged.
            if (e.Value == null)
            {
                mSelectedGraphics.Clear();
                return;
            }

            if (e.Value is SolmetorEditableDisplayGraphic)
            {
                var displayableGraphic = e.Value as SolmetorEditableDisplayGraphic;
                mSelectedGraphics.Clear();
                mSelectedGraphics.Add(displayableGraphic);
            }
        }

        private void DefineCircleCompleted(object sender, SolmetorEditEventArgs e)
        {
            // Unsubscribed first, accepted or not, so result changes after the session no longer
            // touch the display.
            EZSystem.ResultsChanged -= EzSystemResultsChanged;
            // Recording needs acceptance and exactly one selection that is a circle; a selected
            // non-circle graphic adds nothing.
            if (e.Accept && mSelectedGraphics.Count == 1 && mSelectedGraphics[0] is SolmetorDisplayableCircle)
            {
                var circle = mSelectedGraphics[0] as SolmetorDisplayableCircle;

                // Inner radius is the radius minus 10 converted to int, never below 5; outer is
                // the radius plus 10, so radius 60 gives 50 and 70.
                var graphicToInsert = new SolmetorGraphicAnnulus(SolmetorCellLocation.Invalid,
                    circle.CircleGraphic.Center,
                    Math.Max((int)(circle.CircleGraphic.Radius - 10), 5),
                    circle.CircleGraphic.Radius + 10, "");

                var undo = new UndoToolAdd(EZSystem, mTool.SnippetFilePath, mTool.BaseName)
                {
                    SourceImageCellLocation = mTool.SourceImageCellLocation,
                    Graphics = new SolmetorGraphic[] { graphicToInsert },
                    AddToolActions = new EasyBuilderAddToolActions(EasyBuilderSystem.InitFindToolThreshold)
                };

                EZSystem.AddUndo(undo);
            }

            // Nulling ends the session, so OnSourceImageChanged no longer rebuilds candidates.
            mEditGraphics = null;
            mTool.FireEditComplete();
        }

        private void EzSystemResultsChanged(object sender, EventArgs e)
        {
            if (EZSystem != null)
            {
                // Under live acquisition candidates are only removed; otherwise they are rebuilt
                // from the new results.
                if (EZSystem.InSightLiveAcquisition)
                {
                    ClearEditGraphics();
                }
                else
                {
                    UpdateEditGraphics();
                }
            }
        }

        public override void AddTool()
        {
            var results = EZSystem.InSight.Results;
            if (results != null)
            {
                // A stale selection from an earlier session is cleared, and the handler is
                // attached before the session starts; unlike ManualCircleBehavior, no focus
                // graphic is passed.
                mSelectedGraphics.Clear();
                mEditGraphics = GetGraphics();

                EZSystem.ResultsChanged += EzSystemResultsChanged;

                EZSystem.Display.EditInternalGraphics(mEditGraphics, null, DefineCircleChanged, DefineCircleCompleted);
            }
        }

        public override void OnSourceImageChanged()
        {
            UpdateEditGraphics();
        }
    }
}

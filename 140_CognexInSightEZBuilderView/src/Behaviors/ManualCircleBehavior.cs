/*
 * Lets the user place one editable circle and, if the edit is accepted, records an undoable tool
 * addition whose region is an annulus around it. AddTool opens a display edit session with two
 * callbacks. DefineCircleChanged refits the circle on each edit. DefineCircleCompleted turns
 * accepted circles into UndoToolAdd records and fires edit complete. mDisplayableCircle is shared
 * with OnSourceImageChanged, so a source image change during the session restyles and refits the
 * circle.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Behaviors
{
    // Behavior for setting up circle manually
    internal class ManualCircleBehavior : GraphicSelectionBehavior
    {
        /// <summary>
        /// Set only between AddTool and completion; OnSourceImageChanged treats null as no circle
        /// being edited.
        /// </summary>
        private SolmetorDisplayableCircle mDisplayableCircle;

        public ManualCircleBehavior(IEasyBuilderSetupBehaviorTool tool) : base(tool)
        {
        }

        private void DefineCircleChanged(object sender, SolmetorEditEventArgs e)
        {
            if (e.Value is SolmetorDisplayableCircle)
            {
                var displayableCircle = e.Value as SolmetorDisplayableCircle;
                // The focus graphic is refreshed only when FitCircle reports true; other edit
                // values are ignored.
                if (EasyEditCircle.FitCircle(displayableCircle))
                {
                    EZSystem.Display.InteractiveGraphics.FocusGraphicChanged();
                }
            }
        }

        private void DefineCircleCompleted(object sender, SolmetorEditEventArgs e)
        {
            // Rejected edits and other value types add nothing but still reach the cleanup below;
            // each circle in an accepted array gets its own undo record.
            if (e.Accept && e.Value is ISolmetorEditableDisplayGraphic[])
            {
                var foundGraphics = e.Value as ISolmetorEditableDisplayGraphic[];
                if (foundGraphics.Length > 0)
                {
                    foreach (var graphic in foundGraphics)
                    {
                        if (graphic is SolmetorDisplayableCircle)
                        {
                            var displayableCircle = graphic as SolmetorDisplayableCircle;

                            // Inner radius is the radius minus 10 but never below 5, and the outer
                            // radius is the radius plus 10: radius 75 gives 65 to 85, and radius
                            // 12 gives 5 to 22.
                            var graphicToInsert = new SolmetorGraphicAnnulus(SolmetorCellLocation.Invalid,
                                displayableCircle.CircleGraphic.Center,
                                Math.Max(displayableCircle.CircleGraphic.Radius - 10, 5),
                                displayableCircle.CircleGraphic.Radius + 10, "");

                            var undo = new UndoToolAdd(EZSystem, mTool.SnippetFilePath, mTool.BaseName)
                            {
                                SourceImageCellLocation = mTool.SourceImageCellLocation,
                                Graphics = new SolmetorGraphic[] { graphicToInsert },
                                AddToolActions = new EasyBuilderAddToolActions(EasyBuilderSystem.InitFindToolThreshold)
                            };

                            EZSystem.AddUndo(undo);
                        }
                    }
                }
            }

            // Cleared before completion fires, accepted or not, so later source image changes
            // leave the finished circle alone.
            mDisplayableCircle = null;

            mTool.FireEditComplete();
        }

        public override void AddTool()
        {
            var results = EZSystem.InSight.Results;
            // Without results no session starts and mDisplayableCircle stays null.
            if (results != null)
            {
                var graphics = new List<SolmetorEditableDisplayGraphic>();

                // Starts at center (100, 100) with radius 75 and only the Loc edit flag set; the
                // tool's colors and edit bounds are applied before it becomes the single graphic
                // and initial focus.
                var circle = new SolmetorGraphicCircle(SolmetorCellLocation.Invalid, new SolmetorImageLocation(100, 100), 75, "");
                mDisplayableCircle = new SolmetorDisplayableCircle(circle);
                mDisplayableCircle.EditFlags = SolmetorEditFlags.Loc;
                mTool.SetupDisplayableGraphic(mDisplayableCircle);
                graphics.Insert(0, mDisplayableCircle);

                EZSystem.Display.EditInternalGraphics(graphics, mDisplayableCircle, DefineCircleChanged, DefineCircleCompleted);
            }
        }

        public override void OnSourceImageChanged()
        {
            if (mDisplayableCircle != null)
            {
                // Reapplies the tool's styling, then refits; unlike DefineCircleChanged, the fit
                // result does not trigger a focus refresh.
                mTool.SetupDisplayableGraphic(mDisplayableCircle);
                EasyEditCircle.FitCircle(mDisplayableCircle);
            }
        }
    }
}

/*
 * Lets the user pick points and circles on the display and, when accepted, adds a line tool built
 * from a snippet file with those picks as its inputs. AddTool gathers candidate graphics (fixture
 * crosses and circle or point outputs of existing tools, plus circles returned by
 * EZSystem.FindCircles for the source image), subscribes to result changes and starts interactive
 * editing with two callbacks. OnGraphicChanged toggles picks in mSelectedGraphics, keeping at most
 * ten, while result or source-image changes rebuild the candidates and drop the picks.
 * LineFromNPointsCompleted unsubscribes and, if accepted with at least two picks, turns them into
 * cell ranges and records the tool add. A null mEditGraphics marks that no edit session is
 * running.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Cognex.Explorer;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Tag = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Tools
{
    /// <summary>
    /// Defines the LineFromNPoints Adjustable tool
    /// </summary>
    public class LineFromNPoints : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
    {
        /// <summary>
        /// The same snippet path is used when the tool is added and when a backup is made, so both
        /// refer to one snippet.
        /// </summary>
        private static readonly string LineFromNPointSnippetFile
            = @"EasyBuilder\LineFromNPoints.cxd";

        /// <summary>
        /// Candidate graphics while an edit session runs; null otherwise, which turns
        /// ClearEditGraphics and UpdateEditGraphics into no-ops.
        /// </summary>
        private List<SolmetorEditableDisplayGraphic> mEditGraphics;
        /// <summary>
        /// Picks in click order, oldest first, never more than ten; the list is cleared in place
        /// rather than replaced.
        /// </summary>
        private readonly List<SolmetorEditableDisplayGraphic> mSelectedGraphics = new List<SolmetorEditableDisplayGraphic>();

        /// <summary>
        /// Determines whether the specified family is supported by this tool.
        /// </summary>
        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Every family except DataMan and InVision is supported.
            return family != EasyBuilderFamily.DataMan && family != EasyBuilderFamily.InVision;
        }

        /// <summary>
        /// Get the tool's sort Id
        /// </summary>
        public override int SortId => 11600;


        /// <summary>
        /// Gets the tool's instructions in the toolbox
        /// </summary>
        public override string Instructions => Tag.LineFromNPointsInstructions;

        /// <summary>
        /// Gets the tool's description
        /// </summary>
        public override string Description => Tag.LineFromNPointsDescription;

        /// <summary>
        /// Gets the tool's group
        /// </summary>
        public override string[] Groups => new[] { Tag.GeometryTools };

        /// <summary>
        /// Gets the tool's name
        /// </summary>
        public override string Name => Tag.LineFromNPoints;

        /// <summary>
        /// Gets the tool's browse name used to specify this tool.
        /// </summary>
        public override string BrowseName => @"Geometry Tools|Line From N Points";

        /// <summary>
        /// Gets the tool's Guids
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.Geometry.LineFromNPoints;

            }
        }

        /// <summary>
        /// Gets the index into the Globals array where the default global cell are defined
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index => EasyBuilderSnippetMgrIndex.LineFromNPoints;

        /// <summary>
        /// Adds this tool edit graphics to the display
        /// </summary>
        public override void AddTool()
        {
            // Candidates are built and old picks dropped before editing starts, so a new session
            // never inherits earlier selections.
            mEditGraphics = GetGraphics();
            mSelectedGraphics.Clear();

            // This handler is removed only in LineFromNPointsCompleted, so each AddTool call is
            // paired with one completion.
            EZSystem.ResultsChanged += EZSystem_ResultsChanged;
            EZSystem.Display.EditInternalGraphics(mEditGraphics, null,
                OnGraphicChanged, LineFromNPointsCompleted);
        }

        /// <summary>
        /// During live acquisition the candidates are removed and not rebuilt; otherwise they are
        /// rebuilt from the new results. Either way the current picks are lost.
        /// </summary>
        private void EZSystem_ResultsChanged(object sender, EventArgs e)
        {
            if (EZSystem != null)
            {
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

        /// <summary>
        /// The list is emptied rather than set to null, so UpdateEditGraphics still treats the
        /// session as active afterwards.
        /// </summary>
        private void ClearEditGraphics()
        {
            if (mEditGraphics != null)
            {
                mSelectedGraphics.Clear();
                // Focus is cleared before the graphics it might point at are removed.
                EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null);
                foreach (var graphic in mEditGraphics)
                {
                    EZSystem.Display.InteractiveGraphics.EditGraphicRemove(graphic, false);
                }
                mEditGraphics.Clear();
            }
        }

        /// <summary>
        /// Rebuilds only during a session: the old graphics and picks are removed first, then a
        /// fresh candidate list is added to the display one graphic at a time.
        /// </summary>
        private void UpdateEditGraphics()
        {
            if (mEditGraphics != null)
            {
                ClearEditGraphics();
                mEditGraphics = GetGraphics();
                foreach (var graphic in mEditGraphics)
                {
                    EZSystem.Display.InteractiveGraphics.EditGraphicAdd(graphic, false);
                }
            }
        }

        /// <summary>
        /// Gets whether this tool inputs an image
        /// </summary>
        public override bool SupportsImageInput => true;

        /// <summary>
        /// If SourceImage changes, update the drawn graphics.
        /// </summary>
        protected override void OnSourceImageChanged()
        {
            base.OnSourceImageChanged();
            // A new source image can change the found circles, so the candidates are rebuilt.
            UpdateEditGraphics();
        }

        /// <summary>
        /// Result order is per tool (its fixture crosses, then its circle and point outputs), with
        /// the image-found circles appended last after duplicates are removed.
        /// </summary>
        private List<SolmetorEditableDisplayGraphic> GetGraphics()
        {
            List<SolmetorEditableDisplayGraphic> result = new List<SolmetorEditableDisplayGraphic>();
            List<SolmetorEditableDisplayGraphic> circles = EZSystem.FindCircles(SourceImage);

            foreach (EasyBuilderTool t in EZSystem.Tools)
            {
                foreach (EasyEditCross c in t.FixtureOutputs)
                {
                    SolmetorEditableDisplayGraphic g = c.GetGraphic(EZSystem.InSight.Results.Cells);
                    if (g != null)
                    {
                        // Every candidate starts in the unselected colour; selection state is
                        // shown only by colour.
                        g.Color = UnselectedColor;
                        g.SelectedColor = SelectedColor;
                        g.EditBounds = EditBounds;
                        result.Add(g);
                    }
                }

                var outputs = t.GetOutputs();
                foreach (EasyEditRange e in outputs)
                {
                    // Only circle and point outputs qualify; outputs with any other shape are
                    // skipped.
                    if (e.Shape == EasyEditShapes.Circle || e.Shape == EasyEditShapes.Point)
                    {
                        SolmetorEditableDisplayGraphic g = e.GetGraphic(EZSystem.InSight.Results.Cells);
                        if (g != null)
                        {
                            g.Color = UnselectedColor;
                            g.SelectedColor = SelectedColor;
                            g.EditBounds = EditBounds;
                            if (g is SolmetorDisplayableCircle newCircle)
                            {
                                // Walking backward lets RemoveAt run without skipping entries.
                                // Example: with four found circles where those at 1 and 3 resemble
                                // a tool circle, 3 then 1 are removed and circles 0 and 2 are
                                // appended at the end.
                                for (int cc = circles.Count - 1; cc >= 0; cc--)
                                {
                                    SolmetorDisplayableCircle c = circles[cc] as SolmetorDisplayableCircle;
                                    if (MeasureDistance.CirclesAreSimilar(newCircle, c))
                                    {
                                        // Remove circle that overlap similar sized circles, that came from EasyBuilder.
                                        circles.RemoveAt(cc);
                                    }
                                }
                            }
                            result.Add(g);
                        }
                    }
                }
            }
            result.AddRange(circles);
            return result;
        }

        private void OnGraphicChanged(object sender, SolmetorEditEventArgs e)
        {
            // Values that are not editable graphics are ignored.
            if (e.Value is SolmetorEditableDisplayGraphic)
            {
                SolmetorEditableDisplayGraphic g = e.Value as SolmetorEditableDisplayGraphic;
                // Clicking a picked graphic again unpicks it and restores its colour.
                if (mSelectedGraphics.Contains(g))
                {
                    mSelectedGraphics.Remove(g);
                    g.Color = UnselectedColor;
                    EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null);
                }
                else
                {
                    g.Color = SelectedColor;
                    // Focus is cleared in both branches, so a click only changes the pick set.
                    EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null);
                    mSelectedGraphics.Add(g);

                    // Example: the eleventh pick drops the first one and recolours it, leaving ten
                    // picks in click order.
                    if (mSelectedGraphics.Count > 10)
                    {
                        // Remove the oldest selection.
                        SolmetorEditableDisplayGraphic remove = mSelectedGraphics[0];
                        mSelectedGraphics.Remove(remove);
                        remove.Color = UnselectedColor;
                    }
                }
            }
        }

        private void LineFromNPointsCompleted(object sender, SolmetorEditEventArgs e)
        {
            // Unsubscribed whether the edit was accepted or cancelled, so no handler outlives the
            // session.
            EZSystem.ResultsChanged -= EZSystem_ResultsChanged;

            // A cancel or fewer than two picks adds nothing but still ends the session below.
            if (e.Accept && mSelectedGraphics.Count >= 2)
            {
                SolmetorCellRange[] inputRanges = EZSystem.ConvertGraphicsToCellRanges(
                    SourceImageCellLocation, mSelectedGraphics, false);
                for (int i = 0; i < inputRanges.Length; i++)
                {
                    // Each converted range is set to two columns before it is given to the new
                    // tool.
                    inputRanges[i].Columns = 2;
                }

                // With English-only tags the fixed name is used instead of the localized one.
                string toolName = EZSystem.EnglishOnlyTags ? "Line" : Tag.Line;
                // The tool is added through an undo record carrying the snippet file, the source
                // image cell and the input ranges.
                EZSystem.AddUndo(new UndoToolAdd(EZSystem, LineFromNPointSnippetFile, toolName)
                {
                    SourceImageCellLocation = this.SourceImageCellLocation,
                    InputRanges = inputRanges
                });
            }

            // Clearing the list marks the session as ended, so later result or image changes leave
            // the display alone before completion is signalled.
            mEditGraphics = null;
            FireEditComplete();
        }

        /// <summary>
        /// Returns a bitmap containing this tool's icon.
        /// </summary>
        /// <param name="large">True to return a large icon</param>
        /// <returns>Bitmap with icon</returns>
        public override Bitmap GetBitmap(bool large)
        {
            // The large flag selects the 32 pixel icon, otherwise the 16 pixel one.
            return large ? IconResources.ezbv_lnfromNpts_32 : IconResources.ezbv_lnfromNpts_16;
        }

        /// <summary>
        /// Returns a bitmap containing this tool's icon.
        /// </summary>
        /// <param name="large">True to return a large icon</param>
        /// <returns>Bitmap with icon</returns>
        public override Bitmap GetGroupBitmap(bool large)
        {
            return large ? IconResources.visiontools_Geometry_32 : IconResources.visiontools_Geometry_16;
        }
        /// <summary>
        /// Converts EasyBuilderTool to solmetor and stores in instance of EasyBuilderToolBackup.
        /// </summary>
        /// <param name="tool">
        /// <see cref="EasyBuilderTool"/>
        /// </param>
        /// <returns>
        /// <see cref="IEasyBuilderToolRestore"/>
        /// </returns>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup uses the same snippet file as the tool add, so restoring rebuilds the
            // same kind of tool.
            return new EasyBuilderToolBackup(EZSystem, tool, LineFromNPointSnippetFile);
        }
    }
}

/*
 * Adds an edge presence/absence tool to the EasyBuilder tool list and lets the user place it by
 * dragging a line on the display. AddTool creates one editable line and hands it to the display's
 * interactive editor with two callbacks. DefineLineChanged refits the line while it is dragged.
 * DefineLineCompleted inserts the find-line snippet for each accepted line, against the source
 * image cell. mDisplayableLine holds the line between AddTool and completion, so
 * OnSourceImageChanged can refit it to new bounds while editing is under way.
 */
using Cognex.Explorer;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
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
    using EZBuilderView = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

    public class FindLine : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
    {
        private static readonly string FindLineSnippetFile = @"EasyBuilder\FindLine.cxd";

        /// <summary>
        /// Eight extra tag names, appended after the base tags in both the OPC and the EasyView tag
        /// lists.
        /// </summary>
        private static readonly string[] sTagList =
        {
            "Tag:Angle Range",
            "Tag:Edge Contrast",
            "Tag:Edge Transition",
            "Tag:Edge Width",
            "Tag:Find By",
            "Tag:Invert",
            "Tag:Normalize Score",
            "Tag:Region"
        };

        /// <summary>
        /// Set in AddTool and cleared in DefineLineCompleted, so a non-null value means a line is
        /// being placed.
        /// </summary>
        SolmetorDisplayableLine mDisplayableLine;

        public override bool IsSupported
        {
            get
            {
                // All four checks must pass, and evaluation stops at the first that fails, so the
                // snippet file is looked for only when the first three pass.
                return AreAnyGuidsEnabled(Guids)
                       && AreToolsSupported(SolmetorSupportedTools.MultiSearch, SolmetorSupportedTools.CvtPatmax)
                       && FunctionExists("ExtractCalibration")
                       && SnippetFileExists(FindLineSnippetFile);
            }
        }

        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            return family != EasyBuilderFamily.VisionPro;
        }

        public override int SortId
        {
            get { return 3600; }
        }

        public override IEnumerable<string> GetOpcTagList()
        {
            return base.GetOpcTagList().Concat(sTagList);
        }

        public override IEnumerable<string> GetEasyViewTagList()
        {
            return base.GetEasyViewTagList().Concat(sTagList);
        }

        protected override IEnumerable<Guid> Guids
        {
            get { yield return EzToolGuids.Presence.Edge; }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.FindLine; }
        }

        public override string Description
        {
            get { return EZBuilderView.FindLineDescription; }
        }

        public override string Instructions
        {
            get { return EZBuilderView.FindLineInstructions; }
        }

        public override string Name
        {
            get { return EZBuilderView.Edge; }
        }

        public override string BrowseName
        {
            get { return "Presence/Absence Tools|Edge"; }
        }

        public override bool SupportsImageInput
        {
            get { return true; }
        }

        protected override void OnSourceImageChanged()
        {
            base.OnSourceImageChanged();
            // Refits only while a line is being placed; after completion the field is null and
            // only the base handling runs.
            if (mDisplayableLine != null)
            {
                // Bounds are updated before FitLine, so the line is fitted against the new image's
                // edit bounds.
                mDisplayableLine.EditBounds = EditBounds;
                EasyEditLine.FitLine(mDisplayableLine);
            }
        }

        public override void AddTool()
        {
            SolmetorResultSet rs = EZSystem.InSight.Results;
            // With no result set, no line is created and no edit callbacks are registered, so
            // FireEditComplete is not raised for this call.
            if (rs != null)
            {
                List<SolmetorEditableDisplayGraphic> graphics = new List<SolmetorEditableDisplayGraphic>();
                // Starting line from location (100, 80) to (200, 80), not yet tied to a
                // spreadsheet cell.
                SolmetorGraphicLine graphicLine = new SolmetorGraphicLine(SolmetorCellLocation.Invalid, new SolmetorImageLocation(100.0f, 80.0f), new SolmetorImageLocation(200.0f, 80.0f), string.Empty);
                mDisplayableLine = new SolmetorDisplayableLine(graphicLine);
                // Only the two endpoints can be dragged.
                mDisplayableLine.EditFlags = SolmetorEditFlags.Start | SolmetorEditFlags.End;
                mDisplayableLine.Color = UnselectedColor;
                mDisplayableLine.SelectedColor = SelectedColor;
                mDisplayableLine.EditBounds = EditBounds;
                graphics.Insert(0, mDisplayableLine);
                EZSystem.Display.EditInternalGraphics(graphics, mDisplayableLine, DefineLineChanged,
                    DefineLineCompleted);
            }
        }

        private void DefineLineChanged(object sender, SolmetorEditEventArgs e)
        {
            if (e.Value is SolmetorDisplayableLine)
            {
                SolmetorDisplayableLine temp = e.Value as SolmetorDisplayableLine;
                // The display is told the focus graphic changed only when FitLine returns true.
                if (EasyEditLine.FitLine(temp))
                {
                    EZSystem.Display.InteractiveGraphics.FocusGraphicChanged();
                }
            }
        }

        private void DefineLineCompleted(object sender, SolmetorEditEventArgs e)
        {
            // Snippets are inserted only for an accepted edit whose value is a non-empty graphic
            // array; a cancelled edit skips straight to cleanup.
            if (e.Accept && (e.Value is ISolmetorEditableDisplayGraphic[] && ((ISolmetorEditableDisplayGraphic[])e.Value).Length > 0))
            {
                foreach (ISolmetorEditableDisplayGraphic graphic in (ISolmetorEditableDisplayGraphic[])e.Value)
                {
                    // Each line graphic in the array gets its own snippet; graphics of other types
                    // are skipped.
                    if (graphic is SolmetorDisplayableLine)
                    {
                        this.EZSystem.InsertFindLineSnippet(SourceImageCellLocation,
                            (SolmetorDisplayableLine)graphic);
                    }
                }
            }
            // Cleared on both accept and cancel, so later source image changes stop refitting,
            // before completion is signalled.
            mDisplayableLine = null;
            FireEditComplete();
        }

        public override string[] Groups
        {
            get { return new[] { EZBuilderView.PresenceAbsenceTools }; }
        }

        public override Bitmap GetBitmap(bool large)
        {
            return large ? base.GetBitmap(true) : IconResources.ezbv_PAEdge_16;
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            return large ? base.GetGroupBitmap(true) : IconResources.ezbv_PAtools_16;
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup uses the same snippet file that placement inserts.
            return new EasyBuilderToolBackup(EZSystem, tool, FindLineSnippetFile);
        }
    }
}

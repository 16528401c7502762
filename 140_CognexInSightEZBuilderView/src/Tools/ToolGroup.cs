/*
 * Registers the group tool in the Math & Logic group and builds its editors. GetEditControls
 * returns a group control first, followed by one expression editor for each editable expression
 * cell: a logic editor in pass/fail-only mode, otherwise a math editor. Each editor is wired both
 * ways to the group control. AddTool records an undoable add of the fixed snippet and signals that
 * editing is complete, and CreateBackup uses the same snippet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class ToolGroup : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
    {
        private static readonly string ToolGroupSnippetFile = "EasyBuilder\\ToolGroup.cxd";

        public override List<Control> GetEditControls(EasyBuilderTool tool)
        {
            var edits = new List<Control>();
            // toolGroup is null when tool is not an EasyBuilderToolGroup, and it is passed to Init
            // in either case.
            var toolGroup = tool as EasyBuilderToolGroup;

            ToolGroupControl toolGroupControl = new ToolGroupControl();
            toolGroupControl.Init(EZSystem, toolGroup);
            toolGroupControl.Text = EZBuilderView.Resources.EZBuilderView.ToolGroup;
            edits.Add(toolGroupControl);

            // Editors are appended in cell order after the group control; the pass/fail check is
            // made for each cell.
            foreach (var cell in tool.EditExpressionCells)
            {
                if (EZSystem.PassFailResultsOnly)
                {
                    LogicToolControl control = new LogicToolControl();
                    control.Init(EZSystem, tool, cell);
                    control.Text = EZSystem.GetEditCellLabel(cell, false);
                    edits.Add(control);

                    // Expression edits notify the group control, and group changes notify this
                    // editor; these handlers are not removed here.
                    control.ExpressionChanged += toolGroupControl.HandleExpressionChanged;
                    toolGroupControl.GroupChanged += control.HandleGroupChanged;
                }
                else
                {
                    MathToolControl control = new MathToolControl();
                    control.Init(EZSystem, tool, cell);
                    control.Text = EZSystem.GetEditCellLabel(cell, false);
                    edits.Add(control);

                    // Same two-way wiring as the logic editor, so either editor type keeps the
                    // group control and the cell expressions in step.
                    control.ExpressionChanged += toolGroupControl.HandleExpressionChanged;
                    toolGroupControl.GroupChanged += control.HandleGroupChanged;
                }
            }

            return edits;
        }

        public override bool IsSupported
        {
            get
            {
                return AreAnyGuidsEnabled(Guids) && SnippetFileExists(ToolGroupSnippetFile);
            }
        }

        public override int SortId { get { return 14300; } }

        public override bool ShowInstructions { get { return false; } }

        public override string Instructions { get { return EZBuilderView.Resources.EZBuilderView.ToolGroupInstructions; } }

        public override string Description { get { return EZBuilderView.Resources.EZBuilderView.ToolGroupDescription; } }

        public override void AddTool()
        {
            // The tool is named "Group" in English-only tag mode and takes the localized group
            // name otherwise.
            EZSystem.AddUndo(new UndoToolAdd(EZSystem, ToolGroupSnippetFile, EZSystem.EnglishOnlyTags ? "Group" : EZBuilderView.Resources.EZBuilderView.Group));

            FireEditComplete();
        }
        public override string[] Groups { get { return new string[] { EZBuilderView.Resources.EZBuilderView.MathAndLogicTools }; } }

        public override string Name { get { return EZBuilderView.Resources.EZBuilderView.Group; } }

        public override string BrowseName { get { return "Math & Logic Tools|Group"; } }

        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.MathLogic.Group;
            }
        }
        protected override EasyBuilderSnippetMgrIndex Index { get { return EasyBuilderSnippetMgrIndex.ToolGroup; } }


        public override System.Drawing.Bitmap GetBitmap(bool large)
        {
            return large ? Cognex.Explorer.IconResources.ezbv_tlgrp_32 : Cognex.Explorer.IconResources.ezbv_tlgrp_16;
        }

        public override System.Drawing.Bitmap GetGroupBitmap(bool large)
        {
            return large ? base.GetGroupBitmap(large) : Cognex.Explorer.IconResources.ezbv_mthlgc_16;
        }

        /// <summary>
        /// The backup ties the existing tool to the same snippet file used when adding it.
        /// </summary>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, ToolGroupSnippetFile);
        }
    }
}

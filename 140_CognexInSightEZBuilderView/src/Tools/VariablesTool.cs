/*
 * Provides the variables tool, which has no display graphic. AddTool immediately records an undo
 * entry that adds the snippet and signals completion. GetEditControls finds the cells tagged
 * VariablesStart and VariablesEnd and builds a VariableTableControl over the rows strictly between
 * them, across the tool's full column span. The tool is supported only when one of its GUIDs is
 * enabled and its snippet file exists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Tools
{
   public class VariablesTool : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
   {
      public override List<Control> GetEditControls(EasyBuilderTool tool)
      {
         List<Control> controlList = new List<Control>();

         // If either tag is not found, the valid check below fails and an empty list is returned.
         var start = tool.FindTaggedLocation("VariablesStart");
         var end = tool.FindTaggedLocation("VariablesEnd");
         if (start.IsValid && end.IsValid)
         {
            // Variable rows are those in between the tags
            start.Row += 1;
            // The columns are widened to the tool's whole CellRange, whatever columns the tags sit
            // in.
            start.Column = tool.CellRange.Column;
            end.Row -= 1;
            end.Column = tool.CellRange.LastColumn;
            SolmetorCellRange range = new SolmetorCellRange(start, end);

            VariableTableControl variableTableControl = new VariableTableControl();
            // Init receives the system, the tool and the computed range of variable rows.
            variableTableControl.Init(this.EZSystem, tool, range);
            variableTableControl.Text = Resources.EZBuilderView.Variables;

            controlList.Add(variableTableControl);
         }

         return controlList;
      }

      /// <summary>
      /// Both conditions must hold; an enabled GUID without the snippet file still reports the tool
      /// as unsupported.
      /// </summary>
      public override bool IsSupported => (this.AreAnyGuidsEnabled(this.Guids) && this.SnippetFileExists(VariablesToolSnippetFile));

      public override int SortId => 15000;

      public override bool ShowInstructions => false;

      public override string Instructions
      {
         get { return Resources.EZBuilderView.VariablesToolInstructions; }
      }

      public override string Description
      {
         get { return Resources.EZBuilderView.VariablesToolDescription; }
      }

      public override void AddTool()
      {
         // No interactive placement is needed; the undo entry alone adds the tool, with the
         // English "Variables" used when EnglishOnlyTags is set and the localized base name
         // otherwise.
         this.EZSystem.AddUndo(new UndoToolAdd(this.EZSystem, VariablesToolSnippetFile,
                                               this.EZSystem.EnglishOnlyTags ? "Variables" : Resources.EZBuilderView.VariablesBaseName));

         // Completion fires straight away because AddTool starts no edit session.
         this.FireEditComplete();
      }

      public override string[] Groups
      {
         get { return new [] { Resources.EZBuilderView.MathAndLogicTools }; }
      }

      public override string Name
      {
         get { return Resources.EZBuilderView.VariablesToolName; }
      }

      public override string BrowseName => @"Math & Logic Tools|Variables";

      protected override IEnumerable<Guid> Guids
      {
         get { yield return EzToolGuids.MathLogic.Variables; }
      }

      protected override EasyBuilderSnippetMgrIndex Index => (EasyBuilderSnippetMgrIndex)100;

      public override Bitmap GetBitmap(bool large)
      {
         return large ? Cognex.Explorer.IconResources.ezbv_variables_32 : Cognex.Explorer.IconResources.ezbv_variables_16;
      }

      public override Bitmap GetGroupBitmap(bool large)
      {
         // The large group icon comes from the base class; only the small one is overridden with
         // the math-and-logic icon.
         return large ? base.GetGroupBitmap(large) : Cognex.Explorer.IconResources.ezbv_mthlgc_16;
      }

      public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
      {
         // The backup uses the same snippet file that AddTool's undo entry adds.
         return new EasyBuilderToolBackup(this.EZSystem, tool, VariablesToolSnippetFile);
      }

      private static readonly string VariablesToolSnippetFile = @"EasyBuilder\VariablesTool.cxd";
   }
}

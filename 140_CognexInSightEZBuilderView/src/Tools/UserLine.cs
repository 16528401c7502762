/*
 * Provides the user-defined line tool. AddTool puts one editable line on the display, and
 * UserLineCompleted turns the user's accepted edit into an undoable tool addition built from the
 * line's endpoints. The field mEditableLine is set in AddTool and reused by OnSourceImageChanged,
 * so the line's edit bounds follow later source-image changes. The remaining members supply the
 * name, group, icons, sort key and backup that describe the tool.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Cognex.Explorer;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Tools
{
   public class UserLine : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
   {
      /// <summary>
      /// Only ColorSensor and DataMan are excluded; every other family is reported as supported.
      /// </summary>
      public override bool IsSupportedFamily(EasyBuilderFamily family)
      {
         return (family != EasyBuilderFamily.ColorSensor && 
                 family != EasyBuilderFamily.DataMan);
      }

      public override string Instructions
      {
         get { return Resources.EZBuilderView.UserLineInstructions; }
      }

      public override string Description
      {
         get { return Resources.EZBuilderView.UserLineDescription; }
      }

      public override void AddTool()
      {
         // When Results is null, no line is shown and no completion handler is attached, so
         // UserLineCompleted never runs for this call.
         var resultSet = this.EZSystem.InSight.Results;
         if (resultSet != null)
         {
            List<SolmetorEditableDisplayGraphic> graphics = new List<SolmetorEditableDisplayGraphic>();
            // The line starts from (100, 100) to (200, 200) in image coordinates, with an invalid
            // cell location and an empty string.
            SolmetorGraphicLine point = new SolmetorGraphicLine(SolmetorCellLocation.Invalid, new SolmetorImageLocation(100, 100), new SolmetorImageLocation(200, 200), string.Empty);
            this.mEditableLine = new SolmetorDisplayableLine(point);
            // Move plus Resize lets the user both drag the line and change its endpoints.
            this.mEditableLine.EditFlags = SolmetorEditFlags.Move | SolmetorEditFlags.Resize;
            this.mEditableLine.Color = UnselectedColor;
            this.mEditableLine.SelectedColor = SelectedColor;

            // The line is confined to the current EditBounds, and OnSourceImageChanged refreshes
            // this if the source image changes mid-edit.
            this.mEditableLine.EditBounds = this.EditBounds;

            graphics.Add(this.mEditableLine);
            // UserLineCompleted is the handler that receives the result once the edit session
            // ends.
            this.EZSystem.Display.EditInternalGraphics(graphics, this.mEditableLine, null, new SolmetorEditEventHandler(UserLineCompleted));
         }
      }

      protected void UserLineCompleted(object sender, SolmetorEditEventArgs e)
      {
         if (e.Accept)
         {
            // The type test also rejects a null Value, so the cast below cannot yield null.
            if (e.Value is ISolmetorEditableDisplayGraphic[])
            {
               ISolmetorEditableDisplayGraphic[] graphics = e.Value as ISolmetorEditableDisplayGraphic[];
               // Zero or several returned graphics add nothing; only a single line is turned into
               // a tool.
               if (graphics.Length == 1)
               {
                  var resultLine = graphics[0] as SolmetorDisplayableLine;
                  if (resultLine != null)
                  {
                     // Only the edited start and end points are carried over, into a fresh line
                     // with an invalid cell location.
                     SolmetorGraphicLine graphicLine = new SolmetorGraphicLine(SolmetorCellLocation.Invalid, resultLine.Line.StartPoint, resultLine.Line.EndPoint, string.Empty);

                     // Create an undo to add the tool
                     string instanceName = this.EZSystem.EnglishOnlyTags ? "Line" : Resources.EZBuilderView.Line;
                     // The tool exists only through this undo entry, which combines the snippet
                     // file, the current source image cell and the one line graphic.
                     this.EZSystem.AddUndo(new UndoToolAdd(this.EZSystem, sUserLineSnippetFile, instanceName)
                     {
                        SourceImageCellLocation = this.SourceImageCellLocation,
                        Graphics = new SolmetorGraphic[] { graphicLine }
                     });
                  }
               }
            }
         }

         // This runs for accepted and rejected edits alike, so listeners always learn that the
         // session ended.
         this.FireEditComplete();
      }

      protected override void OnSourceImageChanged()
      {
         base.OnSourceImageChanged();
         // The field stays null until AddTool has created a line, so a source change before then
         // only runs the base handling.
         if (this.mEditableLine != null)
         {
            this.mEditableLine.EditBounds = this.EditBounds;
         }
      }

      public override string[] Groups
      {
         get { return new [] { Resources.EZBuilderView.GeometryTools }; }
      }

      public override string Name
      {
         get { return Resources.EZBuilderView.UserLine; }
      }

      /// <summary>
      /// The browse path is a fixed English string split by '|', unlike the localized Name.
      /// </summary>
      public override string BrowseName => @"Geometry Tools|User-Defined Line";

      /// <summary>
      /// This is 100 above UserPoint's SortId of 12000.
      /// </summary>
      public override int SortId => 12100;

      protected override IEnumerable<Guid> Guids
      {
         get { yield return EzToolGuids.Geometry.UserDefinedLine; }
      }

      protected override EasyBuilderSnippetMgrIndex Index => (EasyBuilderSnippetMgrIndex)98;

      public override bool SupportsImageInput
      {
         get
         {
            return true;
         }
      }

      public override Bitmap GetBitmap(bool large)
      {
         return large ? Cognex.Explorer.IconResources.ezbv_usrln_32 : Cognex.Explorer.IconResources.ezbv_usrln_16;
      }

      public override Bitmap GetGroupBitmap(bool large)
      {
         return large ? Cognex.Explorer.IconResources.visiontools_Geometry_32 : Cognex.Explorer.IconResources.visiontools_Geometry_16;
      }

      /// <summary>
      /// The backup uses the same snippet file as the undo entry created in UserLineCompleted.
      /// </summary>
      public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
      {
         return new EasyBuilderToolBackup(this.EZSystem, tool, sUserLineSnippetFile);
      }

      private static readonly string sUserLineSnippetFile = @"EasyBuilder\UserLine.cxd";
      SolmetorDisplayableLine mEditableLine;
   }
}

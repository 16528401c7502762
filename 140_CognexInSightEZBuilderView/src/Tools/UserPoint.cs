/*
 * Provides the user-defined point tool. AddTool shows one editable point, and UserPointCompleted
 * turns an accepted edit into an undoable tool addition at the point's final location. The field
 * mEditablePoint links AddTool to OnSourceImageChanged, which keeps the point's edit bounds in
 * step with the source image. The other members describe the tool with a name, group, icons and
 * sort key, and create its backup.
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
   public class UserPoint : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
   {
      /// <summary>
      /// Every family except ColorSensor and DataMan counts as supported.
      /// </summary>
      public override bool IsSupportedFamily(EasyBuilderFamily family)
      {
         return (family != EasyBuilderFamily.ColorSensor &&
                 family != EasyBuilderFamily.DataMan);
      }

      public override string Instructions
      {
         get { return Resources.EZBuilderView.UserPointInstructions; }
      }

      public override string Description
      {
         get { return Resources.EZBuilderView.UserPointDescription; }
      }

      public override void AddTool()
      {
         // With null Results, AddTool shows nothing and never attaches UserPointCompleted.
         var resultSet = this.EZSystem.InSight.Results;
         if (resultSet != null)
         {
            List<SolmetorEditableDisplayGraphic> graphics = new List<SolmetorEditableDisplayGraphic>();
            // The point starts at image location (100, 100), with an invalid cell location and an
            // empty string.
            SolmetorGraphicPoint point = new SolmetorGraphicPoint(SolmetorCellLocation.Invalid, new SolmetorImageLocation(100, 100), string.Empty);
            this.mEditablePoint = new SolmetorDisplayablePoint(point);
            // Only Move is allowed, since a point has no size to change, unlike the line tool's
            // Move and Resize.
            this.mEditablePoint.EditFlags = SolmetorEditFlags.Move;
            this.mEditablePoint.Color = UnselectedColor;
            this.mEditablePoint.SelectedColor = SelectedColor;

            // This limits where the point can be dragged; it is updated again in
            // OnSourceImageChanged.
            this.mEditablePoint.EditBounds = this.EditBounds;

            graphics.Add(this.mEditablePoint);
            // UserPointCompleted receives the outcome when the user finishes or cancels the edit.
            this.EZSystem.Display.EditInternalGraphics(graphics, this.mEditablePoint,
                                                       null, new SolmetorEditEventHandler(UserPointCompleted));
         }
      }

      protected void UserPointCompleted(object sender, SolmetorEditEventArgs e)
      {
         if (e.Accept)
         {
            // A null or differently typed Value fails this test, which keeps the cast below from
            // returning null.
            if (e.Value is ISolmetorEditableDisplayGraphic[])
            {
               ISolmetorEditableDisplayGraphic[] graphics = e.Value as ISolmetorEditableDisplayGraphic[];
               // The tool is added only when exactly one graphic comes back; an empty or larger
               // array adds nothing.
               if (graphics.Length == 1)
               {
                  SolmetorDisplayablePoint resultPoint = graphics[0] as SolmetorDisplayablePoint;
                  if (resultPoint != null)
                  {
                     // Only the final Location is copied, into a new point whose cell location is
                     // invalid.
                     SolmetorGraphicPoint point = new SolmetorGraphicPoint(SolmetorCellLocation.Invalid, resultPoint.Location, string.Empty);

                     // Create an undo to add the tool
                     string instanceName = this.EZSystem.EnglishOnlyTags ? "Point" : Resources.EZBuilderView.Point;
                     // Adding the tool happens solely through this undo entry, built from the
                     // snippet file, the source image cell and the single point.
                     this.EZSystem.AddUndo(new UndoToolAdd(this.EZSystem, sUserPointSnippetFile, instanceName)
                     {
                        SourceImageCellLocation = this.SourceImageCellLocation,
                        Graphics = new SolmetorGraphic[] { point }
                     });
                  }
               }
            }
         }

         // This is reached whether or not the edit was accepted, so the end of the session is
         // always signalled.
         this.FireEditComplete();
      }

      protected override void OnSourceImageChanged()
      {
         base.OnSourceImageChanged();
         // This is null until AddTool has run, so earlier source changes skip the bounds update.
         if (this.mEditablePoint != null)
         {
            this.mEditablePoint.EditBounds = this.EditBounds;
         }
      }

      public override string[] Groups
      {
         get { return new[] { Resources.EZBuilderView.GeometryTools }; }
      }

      public override string Name
      {
         get { return Resources.EZBuilderView.UserPoint; }
      }

      /// <summary>
      /// The browse path is fixed English text with '|' separating group and tool.
      /// </summary>
      public override string BrowseName => @"Geometry Tools|User-Defined Point";

      public override int SortId => 12000;

      protected override IEnumerable<Guid> Guids
      {
         get { yield return EzToolGuids.Geometry.UserDefinedPoint; }
      }

      protected override EasyBuilderSnippetMgrIndex Index => (EasyBuilderSnippetMgrIndex)99;

      public override bool SupportsImageInput
      {
         get
         {
            return true;
         }
      }

      public override Bitmap GetBitmap(bool large)
      {
         return large ? Cognex.Explorer.IconResources.ezbv_usrpt_32 : Cognex.Explorer.IconResources.ezbv_usrpt_16;
      }

      public override Bitmap GetGroupBitmap(bool large)
      {
         return large ? Cognex.Explorer.IconResources.visiontools_Geometry_32 : Cognex.Explorer.IconResources.visiontools_Geometry_16;
      }

      /// <summary>
      /// The backup shares its snippet file with the undo entry added on completion.
      /// </summary>
      public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
      {
         return new EasyBuilderToolBackup(this.EZSystem, tool, sUserPointSnippetFile);
      }

      private static readonly string sUserPointSnippetFile = @"EasyBuilder\UserPoint.cxd";
      SolmetorDisplayablePoint mEditablePoint;
   }
}

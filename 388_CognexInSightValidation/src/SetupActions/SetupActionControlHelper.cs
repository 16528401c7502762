using System.Windows.Forms;
using Cognex.Telvaren.JobValidation.SetupActions;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Validation.SetupActions
{
   /// <summary>
   /// {t:class category="InSight.Validation.SetupActionControlHelper" highlight="EQ"}
   /// Constructs the appropriate controls to deal with the given SetupActions. 
   /// {t:/class}
   /// </summary>
   /// <stamp file="Validation/UI/SetupActions/SetupActionControlHelper.cs" id="208a70c0-d410-41b9-b1d2-1ce9c6f00118">
   /// </stamp>
   internal class SetupActionControlHelper
   {
      /// <summary>
      /// For each subclass of SetupAction, returns the appropriate subclass of SetupActionUserControl.
      /// </summary>
      /// <returns>An instance of the corresponding control.</returns>
      /// <param name='setupAction'>An instance of the SetupAction to be edited.</param>
      /// <param name='inSight'>An open InSight connection.</param>
      public static Control CreateEditControl (Cognex.Telvaren.JobValidation.SetupActions.SetupAction setupAction, SolmetorInSight inSight)
      {
         // Each branch tests the exact class with "is", so a subclass matches its parent's branch.
         // Any other setup action gives null, and the caller must handle it.
         if (setupAction is Cognex.Telvaren.JobValidation.SetupActions.SetupActionButton)
         {
            return new ClickButtonControl {InSight = inSight, ButtonAction = (setupAction as Cognex.Telvaren.JobValidation.SetupActions.SetupActionButton)};
         }
         else if (setupAction is Cognex.Telvaren.JobValidation.SetupActions.SetupActionProperty)
         {
            return new SetupActionPropertyControl {InSight = inSight, SetupAction = (setupAction as Cognex.Telvaren.JobValidation.SetupActions.SetupActionProperty)};
         }
         else
         {
            return null;
         }
      }


      /// <summary>
      /// Utility function to update the tooltips for clickbuttons and set property ui compoents.
      /// Unfortunately, there isn't a good universal single container that works in these two 
      /// controls.
      /// </summary>
      /// <param name="action">SetupAction that is the data source of the control.</param>
      /// <param name="control">Control that must be connected to the tooltip.</param>
      /// <param name="toolTip">ToolTip that needs to be updated</param>
      /// <param name="inSight">Insight that will give us the current tool tip for the tag we are using</param>
      public static void UpdateTooltip (Cognex.Telvaren.JobValidation.SetupActions.SetupActionProperty action, Control control, ToolTip toolTip, SolmetorInSight inSight)
      {
         // we only have a tooltip if the action has a valid tag and the inSight is defined.
         if (action != null && action.Tag != null && inSight != null)
         {
            
            // The tag is resolved through the connection's own tag map, not through a collection
            // passed in. Only tags known to the open job give a tooltip.
            SolmetorSymbolicTag symTag = inSight.GetInternalIsp().EvMessageHandler.TagMapCollection[action.Tag];

            // only try to get a tooltip if we have a valid symbolic tag to use.            
            if (symTag != null)
            {
               SolmetorCell cell = inSight.Results.Cells[symTag.Location];
               if (cell != null)
               {
                  // The tooltip shows the cell's text as it is at the time of this call. It does
                  // not follow later result changes unless this is called again.
                  toolTip.SetToolTip(control, cell.Text);
               }
            }
         }
      }
   }
}

/*
 * Registers camera-editor menu commands by exporting each class as an IMenuAction through
 * System.Composition. Four classes override GetSolmetorAction to take a matching member from a
 * SpreadsheetEditor target. Any other kind of target gives them null. The remaining classes
 * declare no members and rely entirely on what DisplayAction provides.
 */
namespace Cognex.Designer.InSight.IDE.Actions.CameraEditor
{
   using System.Composition;
   using Cognex.Designer.IDE.MainMenu;
   using Cognex.Designer.InSight.IDE.SpreadsheetBlock;
   using Cognex.Designer.InSight.IDE.Properties;
   using Cognex.Designer.InSight.IDE;
   using Cognex.InSight.Controls;

   /// <summary>
   /// Each action picks its SolmetorAction from the current target; a target that is not a
   /// SpreadsheetEditor yields null, so the command has no action to run there.
   /// </summary>
   [Export(typeof(IMenuAction))]
   class UnpublishAction : DisplayAction
   {
      protected override SolmetorAction GetSolmetorAction(IDisplayActionTarget target)
      {
         var editor = target as SpreadsheetEditor;
         return editor != null ? editor.Unpublish : null;
      }
   }

   [Export(typeof(IMenuAction))]
   class SetAsBlockOutputAction : DisplayAction
   {
       /// <summary>
       /// Uses the same pattern as UnpublishAction, but returns the editor's SetAsBlockOutput
       /// member.
       /// </summary>
       protected override SolmetorAction GetSolmetorAction(IDisplayActionTarget target)
       {
           var editor = target as SpreadsheetEditor;
           return editor != null ? editor.SetAsBlockOutput : null;
       }
   }

   [Export(typeof(IMenuAction))]
   class GetAsBlockInputAction : DisplayAction
   {
       /// <summary>
       /// Returns the editor's GetAsBlockInput member, or null for a target that is not a
       /// SpreadsheetEditor.
       /// </summary>
       protected override SolmetorAction GetSolmetorAction(IDisplayActionTarget target)
       {
           var editor = target as SpreadsheetEditor;
           return editor != null ? editor.GetAsBlockInput : null;
       }
   }

    /// <summary>
    /// Unlike its neighbours, this class name has no Action suffix, and it matches the editor
    /// member it returns.
    /// </summary>
    [Export(typeof(IMenuAction))]
    class GetEditsFromWebPages : DisplayAction
    {
        protected override SolmetorAction GetSolmetorAction(IDisplayActionTarget target)
        {
            var editor = target as SpreadsheetEditor;
            return editor != null ? editor.GetEditsFromWebPages : null;
        }
    }

   /// <summary>
   /// Has no override, so the Export attribute is what lists it as a menu action, and all behaviour
   /// comes from DisplayAction.
   /// </summary>
   [Export(typeof(IMenuAction))]
   class DeleteAction : DisplayAction
   {
   }

   [Export(typeof(IMenuAction))]
   class PasteAction : DisplayAction
   {
   }

   [Export(typeof(IMenuAction))]
   class CopyAction : DisplayAction
   {
   }

   [Export(typeof(IMenuAction))]
   class CutAction : DisplayAction
   {
   }

   /// <summary>
   /// Like DeleteAction, this and each following empty class only add an exported IMenuAction type.
   /// </summary>
   [Export(typeof(IMenuAction))]
   class RedoAction : DisplayAction {}

   [Export(typeof(IMenuAction))]
   class UndoAction : DisplayAction {}

   [Export(typeof(IMenuAction))]
   class SaveImageAsAction : DisplayAction {}

   [Export(typeof(IMenuAction))]
   class OpenImageAction : DisplayAction {}

   [Export(typeof(IMenuAction))]
   class FormatColumnsRowsAction : DisplayAction {}
}

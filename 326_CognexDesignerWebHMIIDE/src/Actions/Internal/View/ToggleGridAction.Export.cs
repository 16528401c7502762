/*
 * Adds a View-menu toggle button that calls WebHMIActions.ToggleGrid. Because it inherits from
 * HMIAction, it runs only in Dev mode with a web UI document current, and focus returns to that
 * editor afterwards.
 */
namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.View
{
    [System.Composition.ExportAttribute(typeof(Cognex.Designer.IDE.MainMenu.IMenuAction))]
    internal class ToggleGridAction : global::Cognex.Designer.WebHMI.IDE.Actions.Internal.HMIAction
    {
        [System.Composition.ImportingConstructorAttribute]
        public ToggleGridAction(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider, Cognex.Designer.IDE.Documents.IDocumentManager documentManager)
        :
        base(modeProvider, documentManager)
        {
            base.DisplayName = Cognex.Designer.WebHMI.IDE.Properties.Resources.ToggleGrid;
            base.Path = string.Format("{0}", "View");
            base.Position = 2.1;
            base.ToolTip = Cognex.Designer.WebHMI.IDE.Properties.Resources.ToggleGrid;
            // The relative component URI points into this assembly's Res folder, and the result is
            // cast to ImageSource for the menu image.
            base.Image = (System.Windows.Media.ImageSource)Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage(new System.Uri("/Cognex.Designer.WebHMI.IDE;component/Res/ToggleGrid.png", System.UriKind.Relative));
            base.ActionType = Cognex.Designer.IDE.MainMenu.ActionType.ToggleButton;
        }

        protected override void ExecuteAction()
        {
            Cognex.Designer.WebHMI.IDE.WebEditors.WebHMIActions.ToggleGrid();
        }
    }
}

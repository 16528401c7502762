using Cognex.Designer.Core;
using Cognex.InSight.Undo;
using Cognex.ServiceLocator;
using Cognex.Designer.Spreadsheet.ViDi;
using System.Composition;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Internal.Init
{
    /// <summary>
    /// Registers the external data handler for ViDi cells to allow copy/paste of the cells.
    /// </summary>
    [Export(typeof(IInitialization))]
    public class ViDiExternalDataHandlerInitialization : IInitialization
    {
        [ImportingConstructor]
        // The parameter is completely unused, but gets the IInitialization to occur after the ViDi library has been initialized
        public ViDiExternalDataHandlerInitialization( ViDiLibraryInitialization unused )
        {
        }

        /// <summary>
        /// Always returns true; nothing here reports failure.
        /// </summary>
        bool IInitialization.Initialize()
        {
            // Runs before the handler is located and registered, so the shell window service is
            // prepared first.
            ShellWindowService.Initialize();
            ViDiExternalCellDataHandler dataHandler = ServiceLocator.Locator.Current.GetInstance<ViDiExternalCellDataHandler>();
            // Every function type in ViDiFunctions gets the same handler instance, so one located
            // handler serves copy/paste for all workspace-owning ViDi cells.
            foreach( string functionType in ViDiToolFunctionsThatOwnWorkspaces.ViDiFunctions )
            {
                UndoHandler.RegisterExternalDataHandler( functionType, dataHandler );
            }
            return true;
        }
    }
}

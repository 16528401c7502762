using System.Collections.Generic;

// The spreadsheet's undo contracts for data that a cell owns outside the sheet (a deep-learning workspace of a ViDi
// cell): no part held them; part 055's ViDi cells implement and register them. Only the members their callers use.
namespace Cognex.InSight.Undo
{
    /// <summary>
    /// The saved state of a cell's external data: undo deletes or restores it, a paste makes a copy of it.
    /// </summary>
    public interface IExternalCellData
    {
        /// <summary>Identifies the external data (a paste of the same data gives the same id).</summary>
        string GetID();

        bool IsModified { get; }

        void Delete();

        void Restore();

        /// <summary>Makes the copy that a pasted cell owns; returns the copy's name.</summary>
        string CopyPaste();

        /// <summary>Removes the copy that <see cref="CopyPaste"/> made.</summary>
        void UnCopyPaste();
    }

    /// <summary>
    /// Saves, synchronizes and exports the external data of the cells of one kind of function.
    /// </summary>
    public interface IExternalCellDataHandler
    {
        IExternalCellData SaveState(SolmetorInSight inSight, SolmetorCellLocation cellLocation, string sheetName);

        IExternalCellData SaveState(ResourceNode resourceNode);

        System.Threading.Tasks.Task Synchronize(SolmetorInSight inSight, SolmetorCellLocation cellLocation);

        void Export(SolmetorInSight inSight, SolmetorCellLocation cellLocation, string fileName);

        void CloseEditors();
    }

    /// <summary>
    /// The external data handlers, by the name of the cell function whose data they handle.
    /// </summary>
    public static class UndoHandler
    {
        private static readonly Dictionary<string, IExternalCellDataHandler> handlers = new Dictionary<string, IExternalCellDataHandler>();

        /// <summary>Registers (or replaces) the handler of a function's cells.</summary>
        public static void RegisterExternalDataHandler(string functionName, IExternalCellDataHandler handler)
        {
            lock (handlers)
            {
                handlers[functionName] = handler;
            }
        }

        /// <summary>The handler of a function's cells, or null when the function has none.</summary>
        public static IExternalCellDataHandler GetExternalCellDataHandler(string functionName)
        {
            if (functionName == null)
            {
                return null;
            }

            lock (handlers)
            {
                return handlers.TryGetValue(functionName, out IExternalCellDataHandler handler) ? handler : null;
            }
        }
    }
}

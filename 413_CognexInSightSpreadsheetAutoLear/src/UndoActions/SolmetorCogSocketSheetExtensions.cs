using System.Threading.Tasks;

namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.UndoActions
{
    /// <summary>
    /// The asynchronous forms of the sheet's copy and paste that the undo actions await.
    /// </summary>
    internal static class SolmetorCogSocketSheetExtensions
    {
        /// <summary>The cells of the range as the sensor's clipboard data, read off the calling thread.</summary>
        public static Task<byte[]> CopyCellsAsync(this SolmetorCogSocketSheet sheet, SolmetorCellRange range)
        {
            return Task.Run(() => sheet.CopyCells(range));
        }

        /// <summary>Pastes data of <see cref="CopyCellsAsync"/> into the range, then (with runSheet) runs the sheet.</summary>
        public static async Task InternalPasteCellsAsync(this SolmetorCogSocketSheet sheet, SolmetorCellRange range, byte[] data, bool adjustReferences, bool runSheet)
        {
            await sheet.InternalPasteCellsAsync(range, data, adjustReferences);
            if (runSheet)
                await Task.Run(() => sheet.Run(true));
        }
    }
}

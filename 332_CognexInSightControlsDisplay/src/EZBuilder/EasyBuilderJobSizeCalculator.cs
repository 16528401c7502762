/*
 * Converts cell counts to EasyBuilder rows and back, at 3 rows per full 26-column span plus one
 * row per leftover 8 cells, and reports what fraction of a job's rows is still free.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public static class EasyBuilderJobSizeCalculator
    {
        private static readonly int MaxCellColumns = 26;
        private static readonly int CellColumnsPerEasyBuilderColumn = 8;
        private static readonly int MaxEasyBuilderColumns = 3;

        public static double CalcJobAvailibility(int maxAllocCells, int usedEzRows)
        {
            int rows = ConvertCellsToEzRows(maxAllocCells);
            return (double) (rows - usedEzRows) / (double) rows;
        }

        public static int ConvertCellsToEzRows(int cells)
        {
            return (cells/MaxCellColumns)*MaxEasyBuilderColumns + (cells%MaxCellColumns)/CellColumnsPerEasyBuilderColumn;
        }

        public static int ConvertEzRowsToCells(int usedEzRows)
        {
            // Example: 9 rows gives 72 + 18/3 = 78 cells, and 78 cells converts back to 9 rows.
            return (usedEzRows*CellColumnsPerEasyBuilderColumn) + ((2*usedEzRows)/MaxEasyBuilderColumns);
        }
    }
}

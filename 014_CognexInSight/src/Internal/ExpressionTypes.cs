using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Description of possible expression types reachable from a given expression.
    /// </summary>
    [ComVisible(false)]
    public enum ExpressionTypes
    {
        /// <summary>
        /// Reachable from an empty cell
        /// </summary>
        Empty = 0x0000,
        /// <summary>
        /// Reachable from a quoted string
        /// </summary>
        ConstantString = 0x0001,
        /// <summary>
        /// Reachable from a number
        /// </summary>
        ConstantNumber = 0x0002,
        /// <summary>
        /// Reachable from a direct reference to a cell (like F9, $A1 or R7C5)
        /// </summary>
        CellReference = 0x0003,
        /// <summary>
        /// Reachable from a spreadsheet function (=U_Count(A1:G7), for example)
        /// </summary>
        SpreadsheetFunction = 0x0004,
        /// <summary>
        /// Reachable from an expression (=F7, for example)
        /// </summary>
        Expression = 0x0005,
    }
}

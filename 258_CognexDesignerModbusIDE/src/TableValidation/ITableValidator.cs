/*
 * Declares a validator contract yielding a sequence of table-level errors for one validated row.
 */
using System.Collections.Generic;
using Cognex.Designer.Modbus.IDE.Internal.Helpers;

namespace TableValidation
{
    internal interface ITableValidator<TRow>
    {
        IEnumerable<TableError<TRow>> GetTableLevelErrors(ValidatedRow<TRow> row);
    }
}

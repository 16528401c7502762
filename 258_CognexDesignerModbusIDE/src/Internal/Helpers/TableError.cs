/*
 * Holds one validation error: an identifier of type TErrorID and the column names it applies to.
 */
using System.Collections.Generic;

namespace Cognex.Designer.Modbus.IDE.Internal.Helpers
{
    public class TableError<TErrorID>
    {
        public IEnumerable<string> AffectedColumns { get; set; }

        public TErrorID ErrorID { get; set; }
    }
}

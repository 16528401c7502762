/*
 * Holds one validation error: a message, the column names it concerns and a priority that
 * ValidatedRow sorts ascending, so lower numbers win.
 */
using System.Collections.Generic;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows.Validation
{
    public class TableError
    {
        /// <summary>
        /// Uses priority 0; with no columns given, the error matches no column lookup.
        /// </summary>
        public TableError(string message, params string[] affectedColumns) : this(message, 0, affectedColumns)
        {
        }

        public TableError(string message, int priority, params string[] affectedColumns)
        {
            this.AffectedColumns = affectedColumns;
            this.Message = message;
            this.Priority = priority;
        }

        public IEnumerable<string> AffectedColumns { get; protected set; }
        public virtual string Message { get; protected set; }
        public virtual int Priority { get; protected set; }
    }
}

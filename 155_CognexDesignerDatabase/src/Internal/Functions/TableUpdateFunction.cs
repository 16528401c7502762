/*
 * Exposes a table's row update as a callable function. The argument list is built from the table's
 * columns, one name-and-type descriptor per column in column order. Execute passes the first
 * parameter to the table's Update as the row key and the remaining parameters as the values. The
 * function can execute only while the table reports itself connected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.Database.Internal.Functions
{
    internal class TableUpdateFunction : ApplicationComponent, IFunction
    {
        private readonly ArgumentDescriptor[] arguments;
        private readonly ITableProxy table;

        public TableUpdateFunction(ITableProxy table)
        {
            this.table = table;
            // Arguments are built once, here, so column changes made to the table afterwards do
            // not show up in Arguments.
            this.arguments = GetArgumentsFromColumns();
        }

        public ArgumentDescriptor[] Arguments => this.arguments;

        public bool CanExecute => this.table.IsConnected;

        public string Information => string.Empty;

        public bool IsObsolete => false;

        public IApplicationComponent Owner => this.table;

        public string[] References => new string[0];

        public Type ReturnType => typeof (void);

        public object Execute(object[] @params)
        {
            // An empty @params throws IndexOutOfRangeException; for {5, "a", 2.0} the key is 5 and
            // the values are {"a", 2.0}.
            this.table.Update(@params[0], @params.Skip(1).ToArray());
            return true;
        }

        private ArgumentDescriptor[] GetArgumentsFromColumns()
        {
            var argumentsList = new List<ArgumentDescriptor>();

            foreach (var column in this.table.DataColumns)
            {
                argumentsList.Add(new ArgumentDescriptor(column.Name, column.DataType));
            }

            return argumentsList.ToArray();
        }
    }
}

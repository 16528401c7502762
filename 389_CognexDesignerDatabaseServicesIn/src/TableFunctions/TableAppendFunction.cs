/*
 * Exposes "append a row to this table" as a callable function. Its argument list comes from the
 * table proxy's non-auto-increment columns, in their order. The list is fixed once at
 * construction, and Execute hands the argument array unchanged to the proxy's Append. The function
 * is only available while the proxy reports a connection.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Database;
using Cognex.Designer.Database.Services.Properties;
using Cognex.Diagnostics.Logging;
using System.Runtime.CompilerServices;


namespace TableFunctions
{
    internal class TableAppendFunction : ApplicationComponent, IFunction, IApplicationComponent
    {
        private readonly ITableProxy tableProxy;

        /// <summary>
        /// Computed once in the constructor, so columns added to the proxy later do not appear
        /// here.
        /// </summary>
        private readonly ArgumentDescriptor[] arguments;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableAppendFunction(ITableProxy d)
        {
            tableProxy = d;
            // Must run after tableProxy is assigned, because building the descriptors reads the
            // proxy's columns.
            arguments = CreateArgumentDescriptors();
        }

        public ArgumentDescriptor[] Arguments
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get
            {
                return arguments;
            }
        }

        public bool CanExecute
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get
            {
                // Follows the proxy's connection state, so the function becomes unavailable
                // whenever the proxy disconnects.
                return tableProxy.IsConnected;
            }
        }

        public string Information
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get
            {
                return string.Empty;
            }
        }

        public bool IsObsolete
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get
            {
                return false;
            }
        }

        public IApplicationComponent Owner
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get
            {
                return tableProxy;
            }
        }

        public string[] ReferenceCategories
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get
            {
                return new string[0];
            }
        }

        public Type ReturnType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get
            {
                return typeof(void);
            }
        }

        /// <summary>
        /// The array is forwarded as given, with values expected in the order of Arguments. No
        /// count or type check is made here, and the method returns true once Append returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Execute(object[] d)
        {
            tableProxy.Append(d);
            return true;
        }

        /// <summary>
        /// Skips auto-increment columns because the database fills them. For columns Id (auto, int)
        /// and Name (string), the result is a single descriptor for Name of type string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ArgumentDescriptor[] CreateArgumentDescriptors()
        {
            var d = new List<ArgumentDescriptor>();
            foreach (DataColumn o in tableProxy.DataColumns)
            {
                if (!o.Index.IsAutoIncrement)
                {
                    d.Add(new ArgumentDescriptor(o.Name, o.DataType));
                }
            }

            return d.ToArray();
        }
    }
}

/*
 * Exposes appending one row to a table proxy as a callable function. The constructor builds the
 * argument list once from the proxy's columns, skipping auto-increment columns, so later column
 * changes are not reflected. Execute hands the caller's parameter array to proxy.Append unchanged,
 * and the function is executable only while the proxy reports it is connected.
 */
using System.Collections.Generic;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.Database.Internal.Functions
{
	internal class TableAppendFunction
		: ApplicationComponent
		, IFunction
	{
		private readonly ArgumentDescriptor[] argDescriptors;
		private readonly ITableProxy proxy;

		public TableAppendFunction(ITableProxy table)
		{
			this.proxy = table;
			this.argDescriptors = GetArgumentDescriptors();
		}

		#region IFunction Members

		public ArgumentDescriptor[] Arguments
		{
			get { return argDescriptors; }
		}

		public bool CanExecute
		{
			get { return proxy.IsConnected; }
		}

		public string Information
		{
			get { return string.Empty; }
		}

		public bool IsObsolete
		{
			get { return false; }
		}

		public IApplicationComponent Owner
		{
			get { return proxy; }
		}

		public string[] References
		{
			get { return new string[0]; }
		}

		public System.Type ReturnType
		{
			get { return typeof(void); }
		}

		public object Execute(object[] @params)
		{
			proxy.Append(@params);
			return true;
		}

		#endregion IFunction Members

		/// <summary>
		/// Arguments follow the proxy's column order with auto-increment columns dropped. For
		/// example, columns Id (auto-increment), Name and Value yield two arguments, Name then
		/// Value, and Execute passes values in that order.
		/// </summary>
		private ArgumentDescriptor[] GetArgumentDescriptors()
		{
			List<ArgumentDescriptor> args = new List<ArgumentDescriptor>();
			foreach (DataColumn column in proxy.DataColumns)
			{
				if (column.Index.IsAutoIncrement)
				{
					continue;
				}

				args.Add(new ArgumentDescriptor(column.Name, column.DataType));
			}

			return args.ToArray();
		}
	}
}

/*
 * Defines combinable access-mode flags and the contract for a proxy over one named table of an
 * IDatabase, with append, update, delete and refresh operations and a DataChanged event.
 */
using Cognex.Designer.Core;
using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Database
{
	/// <summary>
	/// Each value is one bit, so modes combine with bitwise OR; All is 7, which equals Select |
	/// Update | Delete (1 + 2 + 4).
	/// </summary>
	[Flags]
	public enum TableAccessMode
	{
		None = 0,
		Select = 1,
		Update = 2,
		Delete = 4,
		All = 7
	}

	public interface ITableProxy : IApplicationComponent
	{
		event EventHandler DataChanged;

		TableAccessMode AccessMode { get; }

		int BufferSize { get; set; }

		DataColumnCollection DataColumns { get; }

		bool IsConnected { get; }

		DateTime LastUpdateTime { get; }

		string Name { get; }

		IDatabase Parent { get; }

		void Append(params object[] values);

		void ClearData();

		DataRow CreateNewRow();

		void Delete();

		void RecordUpdate();

		void Refresh();

		void Update(object key, params object[] values);
	} // End interface ITableProxy
} // End namespace Cognex.Designer.Database

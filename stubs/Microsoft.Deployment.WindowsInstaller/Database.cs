// Stands in for the installer toolset's managed Windows Installer library: a read-only package database,
// queried through the system's msi.dll (see the project file).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.Deployment.WindowsInstaller
{
    /// <summary>The values bound to a query's ? markers, in order.</summary>
    public class Record
    {
        public Record(params object[] fields)
        {
            Fields = fields ?? new object[0];
        }

        internal object[] Fields { get; }
    }

    /// <summary>An .msi package's database, opened read-only.</summary>
    public class Database : IDisposable
    {
        private IntPtr _handle;

        public Database(string filePath)
        {
            Check(NativeMethods.MsiOpenDatabase(filePath, IntPtr.Zero, out _handle));
        }

        /// <summary>The names of the database's tables.</summary>
        public ICollection<string> Tables
        {
            get
            {
                var names = new HashSet<string>(StringComparer.Ordinal);
                foreach (var name in ExecuteQuery("SELECT `Name` FROM `_Tables`"))
                    names.Add((string)name);
                return names;
            }
        }

        /// <summary>The first field of the query's first row (an int for an integer column), or null.</summary>
        public object ExecuteScalar(string sql, Record record)
        {
            var values = Execute(sql, record, true);
            return values.Count > 0 ? values[0] : null;
        }

        /// <summary>The fields of all rows, row after row.</summary>
        public IList ExecuteQuery(string sql) => Execute(sql, null, false);

        private List<object> Execute(string sql, Record record, bool firstOnly)
        {
            var result = new List<object>();
            Check(NativeMethods.MsiDatabaseOpenView(_handle, sql, out var view));
            var parameters = IntPtr.Zero;
            try
            {
                if (record != null)
                {
                    parameters = NativeMethods.MsiCreateRecord((uint)record.Fields.Length);
                    for (var i = 0; i < record.Fields.Length; i++)
                    {
                        if (record.Fields[i] is int number)
                            Check(NativeMethods.MsiRecordSetInteger(parameters, (uint)i + 1, number));
                        else
                            Check(NativeMethods.MsiRecordSetString(parameters, (uint)i + 1, record.Fields[i]?.ToString()));
                    }
                }

                Check(NativeMethods.MsiViewExecute(view, parameters));
                Check(NativeMethods.MsiViewGetColumnInfo(view, 1 /* MSICOLINFO_TYPES */, out var types));
                var columnTypes = new List<bool>();
                try
                {
                    var count = NativeMethods.MsiRecordGetFieldCount(types);
                    for (uint i = 1; i <= count; i++)
                        columnTypes.Add(char.ToLowerInvariant(GetString(types, i)[0]) == 'i');
                }
                finally
                {
                    NativeMethods.MsiCloseHandle(types);
                }

                while (NativeMethods.MsiViewFetch(view, out var row) == 0)
                {
                    try
                    {
                        for (var i = 0; i < columnTypes.Count; i++)
                        {
                            var field = (uint)i + 1;
                            if (NativeMethods.MsiRecordIsNull(row, field))
                                result.Add(null);
                            else if (columnTypes[i])
                                result.Add(NativeMethods.MsiRecordGetInteger(row, field));
                            else
                                result.Add(GetString(row, field));
                        }
                    }
                    finally
                    {
                        NativeMethods.MsiCloseHandle(row);
                    }

                    if (firstOnly)
                        break;
                }
            }
            finally
            {
                if (parameters != IntPtr.Zero)
                    NativeMethods.MsiCloseHandle(parameters);
                NativeMethods.MsiCloseHandle(view);
            }

            return result;
        }

        private static string GetString(IntPtr record, uint field)
        {
            uint size = 256;
            var buffer = new StringBuilder((int)size);
            var error = NativeMethods.MsiRecordGetString(record, field, buffer, ref size);
            if (error == 234 /* ERROR_MORE_DATA */)
            {
                buffer = new StringBuilder((int)++size);
                error = NativeMethods.MsiRecordGetString(record, field, buffer, ref size);
            }

            Check(error);
            return buffer.ToString();
        }

        private static void Check(uint error)
        {
            if (error != 0)
                throw new Win32Exception((int)error);
        }

        public void Dispose()
        {
            if (_handle != IntPtr.Zero)
            {
                NativeMethods.MsiCloseHandle(_handle);
                _handle = IntPtr.Zero;
            }
        }

        private static class NativeMethods
        {
            [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiOpenDatabaseW")]
            internal static extern uint MsiOpenDatabase(string path, IntPtr persist, out IntPtr database);

            [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiDatabaseOpenViewW")]
            internal static extern uint MsiDatabaseOpenView(IntPtr database, string query, out IntPtr view);

            [DllImport("msi.dll")]
            internal static extern uint MsiViewExecute(IntPtr view, IntPtr record);

            [DllImport("msi.dll")]
            internal static extern uint MsiViewFetch(IntPtr view, out IntPtr record);

            [DllImport("msi.dll")]
            internal static extern uint MsiViewGetColumnInfo(IntPtr view, int kind, out IntPtr record);

            [DllImport("msi.dll")]
            internal static extern IntPtr MsiCreateRecord(uint fields);

            [DllImport("msi.dll")]
            internal static extern uint MsiRecordGetFieldCount(IntPtr record);

            [DllImport("msi.dll")]
            internal static extern bool MsiRecordIsNull(IntPtr record, uint field);

            [DllImport("msi.dll")]
            internal static extern int MsiRecordGetInteger(IntPtr record, uint field);

            [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiRecordGetStringW")]
            internal static extern uint MsiRecordGetString(IntPtr record, uint field, StringBuilder value, ref uint size);

            [DllImport("msi.dll")]
            internal static extern uint MsiRecordSetInteger(IntPtr record, uint field, int value);

            [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiRecordSetStringW")]
            internal static extern uint MsiRecordSetString(IntPtr record, uint field, string value);

            [DllImport("msi.dll")]
            internal static extern uint MsiCloseHandle(IntPtr handle);
        }
    }
}

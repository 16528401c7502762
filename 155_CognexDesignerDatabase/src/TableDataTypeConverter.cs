/*
 * Turns a dynamic table object into a TableData of column names and string rows. ConvertFrom reads
 * Columns and Rows by late binding, and any failure is swallowed rather than thrown. Conversion
 * runs in one direction only: nothing converts back out of TableData.
 */
using System;
using System.ComponentModel;
using System.Dynamic;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Cognex.Utils;

namespace Cognex.Designer.Database
{
    internal class TableDataTypeConverter : TypeConverter
    {
        /// <inheritdoc />
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // A source type is accepted only if it exposes dynamic members.
            return typeof(IDynamicMetaObjectProvider).IsAssignableFrom(sourceType);
        }

        /// <inheritdoc />
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is IDynamicMetaObjectProvider)
                return ConvertFrom(value as IDynamicMetaObjectProvider);

            // Values that are not dynamic give null instead of throwing.
            return null;
        }

        /// <inheritdoc />
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return false;
        }

        private TableData ConvertFrom(IDynamicMetaObjectProvider c)
        {
            string[] header = null;
            string[][] items = null;
            
            try
            {
                dynamic table = c;
                List<string> columns = new List<string>();
                dynamic tableColumns = table.Columns;
                // A null Columns leaves the header empty rather than null.
                if (tableColumns != null)
                {
                    for (int columnIndex = 0; columnIndex < tableColumns.Count; columnIndex++)
                        columns.Add(tableColumns[columnIndex].Value);
                }

                header = columns.ToArray();

                dynamic rows = table.Rows;

                List<string[]> newRows = new List<string[]>();
                // A null Rows gives an empty items array.
                if (rows != null)
                {
                    for (int rowIndex = 0; rowIndex < rows.Count; rowIndex++)
                    {
                        dynamic eachRow = rows[rowIndex];
                        newRows.Add(new string[eachRow.Count]);

                        for (int cellIndex = 0; cellIndex < eachRow.Count; cellIndex++)
                            newRows[rowIndex][cellIndex] = (string)eachRow[cellIndex].Value;
                    }
                }

                items = newRows.ToArray();
            }
            catch
            {
                // ignored
            }
            
            // After an exception, fields not yet assigned stay null; a failure while reading rows
            // keeps the header but leaves items null.
            return new TableData(header, items);
        }
    }
}

/*
 * Maps table-like tag types (TableData, DataSet, IQuery, ITabularData) to web type names, and
 * turns an IQuery value into a TableData of column names and string rows. The constructor
 * registers QueryToTableDataTypeConverter for IQuery, so that registration happens when the
 * composition container creates this shared export.
 */
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Database;
using System;
using System.Composition;
using System.ComponentModel;
using System.Linq;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags.Converters
{
    [Export(typeof(ITagValueToWebValueConverter))]
    [Shared]
    internal class TabularDataTagValueToWebValueConverter : ITagValueToWebValueConverter
    {
        public TabularDataTagValueToWebValueConverter()
        {
            TypeDescriptor.AddAttributes
            (typeof(IQuery), new TypeConverterAttribute(typeof(QueryToTableDataTypeConverter)));
        }

        public object GetTagValue(object webValue)
        {
            return webValue;
        }

        public string GetWebType(Type tagDataType)
        {
            if (tagDataType == typeof(TableData))
                return Strings.TabularDataConverterTableDataWebType;
            if (tagDataType == typeof(DataSet))
                return (string)Strings.TabularDataConverterDataSetWebType;
            // An IQuery reports the TableData web type because GetWebValue converts it into a
            // TableData.
            if (tagDataType == typeof(IQuery))
                return Strings.TabularDataConverterTableDataWebType;
            if (tagDataType == typeof(ITabularData))
                return Strings.DataSetWebType;
            return null;
        }

        public object GetWebValue(ITag tag, bool storeReference)
        {
            var value = tag.GetValue();
            if (value != null)
            {
                var query = value as IQuery;
                if (query != null)
                {
                    var names = query.DataColumns.Select(c => c.Name).ToArray();
                    // Each cell becomes its ToString text and null cells stay null; a null
                    // QueryResults gives null data, not an empty array. Example: columns A, B with
                    // one row (1, null) give names [A, B] and data [["1", null]].
                    var data = query.QueryResults?.Select(r => r.ItemArray.Select(o => o?.ToString()).ToArray()).ToArray();
                    return new TableData(names, data);
                }
                return value;
            }
            return null;
        }

        public void ReleaseWebValue(string refUrl)
        {
        }
    }
}

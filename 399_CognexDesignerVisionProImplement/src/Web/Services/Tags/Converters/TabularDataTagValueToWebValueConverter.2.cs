/*
 * Gives queries, TableData, DataSet and ITabularData tags the "CJS:TableData" web type. An IQuery
 * value is flattened into a TableData of column names and string cells. Any other value is sent
 * unchanged, and incoming web values are not converted.
 */
using System;
using System.ComponentModel;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Database;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags.Converters
{
    [Export(typeof(ITagValueToWebValueConverter))]
    [Shared]
    internal class TabularDataTagValueToWebValueConverter : ITagValueToWebValueConverter
    {
        public TabularDataTagValueToWebValueConverter()
        {
            // Attaches QueryToTableDataTypeConverter to IQuery through TypeDescriptor each time an
            // instance is built.
            TypeDescriptor.AddAttributes(typeof(IQuery), new TypeConverterAttribute(typeof(QueryToTableDataTypeConverter)));
        }

        public object GetTagValue(object webValue)
        {
            return webValue;
        }
        
        public string GetWebType(Type tagDataType)
        {
            if (tagDataType == typeof(IQuery))
                return "CJS:TableData";

            if (tagDataType == typeof(TableData))
                return "CJS:TableData";

            if(tagDataType == typeof(DataSet))
                return "CJS:TableData";

            if (tagDataType == typeof(ITabularData))
                return "CJS:TableData";

            return null;
        }

        public object GetWebValue(ITag tag, bool storeReference)
        {
            var res = tag.GetValue();
            if (res == null)
                return null;

            if (res is IQuery query)
            {
                var columns = query.DataColumns.Select(c => c.Name).ToArray();
                // If QueryResults is null, data stays null, and a null cell stays null. For
                // example, a row of 3 and null becomes {"3", null}.
                var data = query.QueryResults?.Select(r => r.ItemArray.Select(o => o?.ToString()).ToArray()).ToArray();
                return new TableData(columns, data);
            }

            // Values that are already TableData, DataSet or ITabularData are passed through as
            // they are.
            return res;
        }

        public void ReleaseWebValue(string refUrl)
        {
        }
    }
}

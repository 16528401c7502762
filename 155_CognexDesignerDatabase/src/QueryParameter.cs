using System;

namespace Cognex.Designer.Database
{
    /// <summary>
    /// A parameter a query's text names (@Name): its name, its type and whether it takes nulls.
    /// </summary>
    public class QueryParameter
    {
        private string typeName;

        public QueryParameter()
        {
        }

        public QueryParameter(string name, Type dataType)
        {
            Name = name;
            DataType = dataType;
        }

        public string Name { get; set; }

        public Type DataType { get; set; }

        /// <summary>The type's name; setting it to a type name that resolves sets the type too.</summary>
        public string TypeName
        {
            get { return typeName ?? DataType?.Name; }
            set
            {
                typeName = value;
                var type = value == null ? null : Type.GetType(value, false);
                if (type != null)
                    DataType = type;
            }
        }

        public bool IsNullable { get; set; }
    }

    /// <summary>
    /// The value given to a query's parameter of that name when the query runs.
    /// </summary>
    public class QueryParameterValue
    {
        public QueryParameterValue(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }
}

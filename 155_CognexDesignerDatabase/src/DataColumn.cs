using System;

namespace Cognex.Designer.Database
{
    /// <summary>
    /// One column of a database table: its name, its CLR type, whether it takes nulls, and its index.
    /// Two columns are equal when name, type and nullability match.
    /// </summary>
    public class DataColumn
    {
        public DataColumn(string name, Type dataType)
            : this(name, dataType, true)
        {
        }

        public DataColumn(string name, Type dataType, bool isNullable)
        {
            Name = name;
            DataType = dataType;
            IsNullable = isNullable;
            Index = new DataColumnIndex();
        }

        public DataColumn(DataColumn other)
            : this(other.Name, other.DataType, other.IsNullable)
        {
            Index = new DataColumnIndex(other.Index);
        }

        public string Name { get; set; }

        public Type DataType { get; set; }

        public string TypeName => DataType?.Name;

        public bool IsNullable { get; set; }

        public DataColumnIndex Index { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as DataColumn;
            return other != null && string.Equals(Name, other.Name) && DataType == other.DataType && IsNullable == other.IsNullable;
        }

        public override int GetHashCode()
        {
            return (Name ?? string.Empty).GetHashCode() ^ (DataType?.GetHashCode() ?? 0);
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// The index a column takes part in (primary key, unique, auto-increment...).
    /// </summary>
    public class DataColumnIndex
    {
        public DataColumnIndex()
        {
        }

        public DataColumnIndex(DataColumnIndex other)
        {
            if (other == null)
                return;
            Name = other.Name;
            IsPrimaryKey = other.IsPrimaryKey;
            IsAutoIncrement = other.IsAutoIncrement;
            IsUnqiue = other.IsUnqiue;
            IsDescending = other.IsDescending;
            IsEnabled = other.IsEnabled;
        }

        public string Name { get; set; }

        public bool IsPrimaryKey { get; set; }

        public bool IsAutoIncrement { get; set; }

        public bool IsUnqiue { get; set; }

        public bool IsDescending { get; set; }

        public bool IsEnabled { get; set; }
    }
}

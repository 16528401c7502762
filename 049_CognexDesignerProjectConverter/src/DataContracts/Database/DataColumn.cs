/*
 * Data contracts that describe one database table column and the index flags attached to it,
 * serialized under the contract names DatabaseDataColumn and DatabaseDataColumnIndex. A DataColumn
 * holds its DataColumnIndex in the Index member, so the index is written nested inside the column.
 * Members are written in their Order values, not in declaration order, and DataType stays out of
 * the contract.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Database
{
    /// <summary>
    /// The Name given here, not the class name, is the element name in serialized output, so
    /// changing it changes the format that is read back.
    /// </summary>
    [DataContract(Name = "DatabaseDataColumn")]
    public class DataColumn
    {
        private Type _dataType;
        private DataColumnIndex _index;
        private bool _isNullable;
        private string _name;
        private string typeName;

        /// <summary>
        /// No DataMember, so data contract serialization skips this, and XmlIgnore does the same
        /// for XmlSerializer; only TypeName carries the column type as text, and nothing here keeps
        /// the two in step.
        /// </summary>
        [XmlIgnore] public Type DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        /// <summary>
        /// May be null when a column has no index settings.
        /// </summary>
        [DataMember(Order = 4)] public DataColumnIndex Index
        {
            get { return _index; }
            set { _index = value; }
        }

        [DataMember(Order = 5)] public bool IsNullable
        {
            get { return _isNullable; }
            set { _isNullable = value; }
        }

        [DataMember(Order = 2)] public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember(Order = 3)] public string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }
    }
    
    [DataContract(Name="DatabaseDataColumnIndex")]
    public class DataColumnIndex
    {
        private bool _isAutoIncrement;
        private bool _isDescending;
        private bool _isEnabled;
        private bool _isPrimaryKey;
        private bool _isUnqiue;
        private string _name;

        [DataMember(Order = 1)] public bool IsPrimaryKey
        {
            get { return _isPrimaryKey; }
            set { _isPrimaryKey = value; }
        }

        [DataMember(Order = 2)] public bool IsAutoIncrement
        {
            get { return _isAutoIncrement; }
            set { _isAutoIncrement = value; }
        }

        /// <summary>
        /// The property name, spelling included, is the serialized member name, so renaming it
        /// changes the format.
        /// </summary>
        [DataMember(Order = 3)] public bool IsUnqiue
        {
            get { return _isUnqiue; }
            set { _isUnqiue = value; }
        }

        [DataMember(Order = 4)] public bool IsDescending
        {
            get { return _isDescending; }
            set { _isDescending = value; }
        }

        [DataMember(Order = 5)] public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        [DataMember(Order = 6)] public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}

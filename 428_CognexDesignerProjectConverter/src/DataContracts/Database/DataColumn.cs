namespace Cognex.Designer.ProjectConverter.DataContracts.Database
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// The contract name is set explicitly, so renaming the class does not change the serialized
    /// name. DataType is not a data member and is not restored on deserialization; TypeName carries
    /// the type as a string.
    /// </summary>
    [DataContract(Name = "DatabaseDataColumn")]
    public class DataColumn
    {
        /// <summary>
        ///     Gets or sets Type.
        /// </summary>
        [XmlIgnore]
        public Type DataType { get; set; }

        /// <summary>
        ///     Gets or sets the data column index.
        /// </summary>
        [DataMember(Order = 4)]
        public DataColumnIndex Index { get; set; }

        /// <summary>
        ///     Gets or sets the IsNullable.
        /// </summary>
        [DataMember(Order = 5)]
        public bool IsNullable { get; set; }

        /// <summary>
        ///     Gets or sets the Name
        /// </summary>
        [DataMember(Order = 2)]
        public string Name { get; set; }

        /// <summary>
        ///     Gets or sets the TypeName
        /// </summary>
        [DataMember(Order = 3)]
        public string TypeName { get; set; }
    }
}

namespace Cognex.Designer.ProjectConverter.DataContracts.Database
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The explicit contract name keeps the serialized name stable. Member orders 1 to 6 set the
    /// serialized order, and renaming the misspelled IsUnqiue would change its serialized member
    /// name.
    /// </summary>
    [DataContract(Name = "DatabaseDataColumnIndex")]
    public class DataColumnIndex
    {
        /// <summary>
        ///     Gets or sets the column IsPrimaryKey property.
        /// </summary>
        [DataMember(Order = 1)]
        public bool IsPrimaryKey { get; set; }

        /// <summary>
        ///     Gets or sets the column IsAutoIncrement property.
        /// </summary>
        [DataMember(Order = 2)]
        public bool IsAutoIncrement { get; set; }

        /// <summary>
        ///     Gets or sets the column IsUnique property.
        /// </summary>
        [DataMember(Order = 3)]
        public bool IsUnqiue { get; set; }

        /// <summary>
        ///     Gets or sets the column IsDescending property.
        /// </summary>
        [DataMember(Order = 4)]
        public bool IsDescending { get; set; }

        /// <summary>
        ///     Gets or sets the column IsEnabled property.
        /// </summary>
        [DataMember(Order = 5)]
        public bool IsEnabled { get; set; }

        /// <summary>
        ///     Gets or sets the column name property.
        /// </summary>
        [DataMember(Order = 6)]
        public string Name { get; set; }
    }
}

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    /// <summary>
    ///  Class represents an enumeration field.
    /// </summary>
    internal class EnumField
    {
        /// <summary>
        /// Gets or sets the value of the enumeration field.
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Gets or sets the string representation (name) of the enumeration field. 
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the order in which the enumeration fields are listed,
        /// which is not necessarily the same as the order in which their values are declared.
        /// </summary>
        public int Order { get; set; }
    }
}

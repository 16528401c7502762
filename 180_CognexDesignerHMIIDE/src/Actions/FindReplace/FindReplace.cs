namespace Cognex.Designer.HMI.IDE.Actions.FindReplace
{
    /// <summary>
    /// Options for locating references
    /// </summary>
    [System.Flags]
    public enum LocatedReferenceType
    {
        /// <summary>
        /// Represents a string argument
        /// </summary>
        Tag = 0x1,
        /// <summary>
        /// Represents a tag which is an argument to a function
        /// </summary>
        Function = 0x2,
        /// <summary>
        /// Represents a tag which is part of expression text
        /// </summary>
        Text = 0x4,
        /// <summary>
        /// All located references
        /// </summary>
        All = 0x7
    }

    /// <summary>
    /// Kinds of owner a reference may belong to; None is the default value zero.
    /// </summary>
    internal enum ReferenceOwnerType
    {
        /// <summary>
        /// Default member, so an unset ReferenceOwnerType field reads as None.
        /// </summary>
        None,
        Script,
        Expression
    }
}

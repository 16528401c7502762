using System;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences
{
    /// <summary>
    /// Specifies how a Configuration field is used.
    /// </summary>
    [Flags]
    public enum ConfigurationOption
    {
        /// <summary>
        /// Configuration Field is editable.
        /// </summary>
        Editable = 0x0,

        /// <summary>
        /// Configuration Field has a tag.
        /// </summary>
        Tag = 0x1,

        /// <summary>
        /// Configuration Field is an Input.
        /// </summary>
        Input = 0x2,

        /// <summary>
        /// Configuration Field is an output.
        /// </summary>
        Output = 0x4,

        /// <summary>
        /// All of the options.
        /// </summary>
        All = 0xF
    }
}

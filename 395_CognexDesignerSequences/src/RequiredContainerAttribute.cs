using System;

namespace Cognex.Designer.Sequences
{
    /// <summary>
    /// Specifies that a <see cref="SequenceBlockType"/> requires a certain type of <see cref="SequenceBlockTypeGroup"/> to be in the sequence.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class RequiredContainerAttribute : Attribute
    {
        /// <summary>
        /// The <see cref="RequiredContainerAttribute"/> constructor.
        /// </summary>
        public RequiredContainerAttribute(Type requiredContainerType)
        {
            // The type is stored unchecked. Null and types that are not block groups are accepted
            // here.
            RequiredContainerType = requiredContainerType;
        }

        /// <summary>
        /// Gets the required container type.
        /// </summary>
        public Type RequiredContainerType { get; private set; }
    }
}

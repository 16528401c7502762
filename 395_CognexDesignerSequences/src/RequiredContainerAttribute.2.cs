namespace Cognex.Designer.Sequences
{
    using System;
    using System.Composition;

    /// <summary>
    /// Apply this attribute to an exportable Block implementation to indicate that the block must be input into a
    /// parameter of a container. Note - only one of these should be applied to any given Block implementation. The
    /// container type given with the attribute does not need to be an inheritor of <see cref="ListBlock"/>.
    /// </summary>
    /// <example>
    /// <code language="c#">
    /// [Export(typeof(Block))]
    /// [RequiredContainer(typeof(ListBlock))]
    /// public sealed class SimpleItemAnalysis : Block
    /// {
    ///     // Only place SimpleItemAnalysis Blocks in ListParameters
    /// }
    /// </code>
    /// </example>
    [AttributeUsage(AttributeTargets.Class)]
    public class RequiredContainerAttribute : Attribute
    {
        /// <summary>
        /// The type is stored unchecked; null or any type is accepted. It need not inherit from
        /// ListBlock.
        /// </summary>
        public RequiredContainerAttribute(Type requiredContainerType)
        {
            // The value is set only here, so it never changes after the attribute is constructed.
            RequiredContainerType = requiredContainerType;
        }

        /// <summary>
        /// Gets the type of the container for this block. This is generally <see cref="Core.BaseBlocks.ListBlock"/>.
        /// </summary>
        /// <value>The the type of the container for this block.</value>
        public Type RequiredContainerType { get; private set; }
    }
}

namespace Cognex.Designer.Sequences
{
    using System;
    using Cognex.Designer.Utils.Serialization;

    /// <summary>
    /// A tag for indicating that a block is conditionally routed to another block.
    /// To use, add the below tag to your block definition:
    /// [ConditionalTag] 
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ConditionalTagAttribute : Attribute
    {
    }
}

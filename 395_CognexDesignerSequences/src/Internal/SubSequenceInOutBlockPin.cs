using Newtonsoft.Json;
using System;
using System.Runtime;

namespace Cognex.Designer.Sequences.Internal
{
    /// <summary>
    /// A special internal pin to use with <see cref="Blocks.SubSequenceInOutBlock"/>.
    /// </summary>
    public class SubSequenceInOutBlockPin : Pin
    {
        /// <summary>
        /// Constructor for serialization.
        /// </summary>
        public SubSequenceInOutBlockPin()
        {
        }

        /// <summary>
        /// Constructs a <see cref="SubSequenceInOutBlockPin"/> instance.
        /// </summary>
        /// <param name="name">The name of this pin.</param>
        /// <param name="type">The data type of this pin's value.</param>
        /// <param name="parent">The block this pin belongs to.</param>
        public SubSequenceInOutBlockPin(string name, Type type, IBlock parent)
            : base(name, type, parent)
        {
        }

        /// <summary>
        /// Gets the block which contains this pin.
        /// </summary>
        [JsonIgnore]
        public override IBlock Parent
        {
            // The parent is not serialized, so after deserialization it stays unset until the
            // owning block's Inputs or Outputs setter reassigns it to that block.
            get => base.Parent;
            set => base.Parent = value;
        }
    }
}

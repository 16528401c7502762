namespace NodeTracking
{
    using System.Diagnostics.CodeAnalysis;

    using ICSharpCode.NRefactory.CSharp;

    /// <summary>
    /// Extends the token writer to do custom formating required for Designer Scripting.
    /// This class overrides <see cref="StartNode"/> and <see cref="EndNode"/> methods
    /// to record the position and length of a parameter declaration.
    /// </summary>
    internal partial class NodePositionTracker : TextWriterTokenWriter
    {
        /// <summary>
        /// Gets the character offset at which the tracked parameter declaration starts.
        /// </summary>
        public int CurrentOffset { get; private set; }

        /// <summary>
        /// Gets the character length of the tracked parameter declaration.
        /// </summary>
        public int CommittedLength { get; private set; }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "We are intentionally overriding base implementation for our own formatting needs.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "We are intentionally overriding base implementation for our own formatting needs.")]
        public override void StartNode(AstNode node)
        {
            // The offset is taken before the base writer emits any text for the node, so it points
            // at the first character of the declaration.
            if ((this.parameterIndex == this.targetParameterIndex) && (node is ParameterDeclaration))
            {
                this.CurrentOffset = this.sb.Length;
            }

            base.StartNode(node);
        }

        public override void EndNode(AstNode node)
        {
            // The base call runs first so that any text it writes for the node end is counted in
            // the length.
            base.EndNode(node);

            if (node is ParameterDeclaration)
            {
                if (this.parameterIndex == this.targetParameterIndex)
                {
                    // Length is the text written since the start offset, e.g. a buffer going from
                    // 40 to 52 characters gives 12.
                    this.CommittedLength = this.sb.Length - this.CurrentOffset;
                }

                // Every parameter declaration advances the counter, tracked or not, so the index
                // counts declarations in the order they are written.
                this.parameterIndex++;
            }
        }
    }
}

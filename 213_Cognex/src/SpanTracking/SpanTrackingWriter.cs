/*
 * Finds where one parameter declaration falls in the written output: every ParameterDeclaration
 * end advances parameterIndex, and when it equals targetIndex the sb.Length values at that node's
 * start and end give the span.
 */
using ICSharpCode.NRefactory.CSharp;

namespace SpanTracking
{
    partial class SpanTrackingWriter : TextWriterTokenWriter
    {
        public int SpanStart
        {
            get
            {
                return spanStart;
            }
            private set
            {
                spanStart = value;
            }
        }

        public int SpanLength
        {
            get
            {
                return spanLength;
            }
            private set
            {
                spanLength = value;
            }
        }

        public override void StartNode(AstNode node)
        {
            if (parameterIndex == targetIndex)
            {
                if (node is ParameterDeclaration)
                {
                    // Taken before base.StartNode, so the span begins where this node's output
                    // begins.
                    SpanStart = sb.Length;
                }
            }
            base.StartNode(node);
        }

        public override void EndNode(AstNode node)
        {
            base.EndNode(node);
            if (node is ParameterDeclaration)
            {
                if (parameterIndex == targetIndex)
                {
                    // Measured after base.EndNode, so anything it appended counts toward the
                    // length.
                    SpanLength = sb.Length - SpanStart;
                }
                // Counting at the end means targetIndex 0 selects the first parameter, 1 the
                // second.
                ++parameterIndex;
            }
        }
    }
}

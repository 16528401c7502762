/*
 * Measures where one parameter declaration's text falls in the written output. StartNode records
 * the builder's length when the parameter counter reaches targetIndex, and EndNode subtracts that
 * start to get SpanLength. For example, targetIndex 1 measures the second parameter.
 */
using System.Text;
using ICSharpCode.NRefactory.CSharp;

namespace Formatting.Positions
{
	internal partial class PositionTrackingWriter : TextWriterTokenWriter
	{
		public int StartOffset
		{
			get
			{
				return this.startOffset;
			}
			private set
			{
				this.startOffset = value;
			}
		}

		public int SpanLength
		{
			get
			{
				return this.spanLength;
			}
			private set
			{
				this.spanLength = value;
			}
		}

		public override void StartNode(AstNode node)
		{
			if (this.currentIndex == this.targetIndex && node is ParameterDeclaration)
			{
				this.StartOffset = ((StringBuilder)this.builder).Length;
			}
			base.StartNode(node);
		}

		public override void EndNode(AstNode node)
		{
			// The base call runs before measuring, so any text it writes is counted in SpanLength.
			base.EndNode(node);
			if (node is ParameterDeclaration)
			{
				if (this.currentIndex == this.targetIndex)
				{
					this.SpanLength = ((StringBuilder)this.builder).Length - this.StartOffset;
				}
				// Counts every parameter, so only the one whose index equals targetIndex is
				// measured.
				this.currentIndex += 1;
			}
		}
	}
}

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
				return this.hCXHveIG0d;
			}
			private set
			{
				this.hCXHveIG0d = value;
			}
		}

		public int SpanLength
		{
			get
			{
				return this.w6CHc5whaZ;
			}
			private set
			{
				this.w6CHc5whaZ = value;
			}
		}

		public override void StartNode(AstNode h)
		{
			// Offset is read before base.StartNode writes anything, so it marks where the
			// parameter's text will begin in the buffer.
			if (this.qZNHyw6pQm == this.bawHjQNaCk && h is ParameterDeclaration)
			{
				this.StartOffset = ((StringBuilder)this.hUqHd2o0lp).Length;
			}
			base.StartNode(h);
		}

		public override void EndNode(AstNode h)
		{
			// Length is taken after base.EndNode, so the span includes everything written for the
			// parameter.
			base.EndNode(h);
			if (h is ParameterDeclaration)
			{
				if (this.qZNHyw6pQm == this.bawHjQNaCk)
				{
					this.SpanLength = ((StringBuilder)this.hUqHd2o0lp).Length - this.StartOffset;
				}
				// Counts every parameter, so only the one whose index equals bawHjQNaCk is
				// measured.
				this.qZNHyw6pQm += 1;
			}
		}
	}
}

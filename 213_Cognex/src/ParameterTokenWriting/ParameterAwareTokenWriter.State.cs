using System.IO;
using System.Text;

namespace ParameterTokenWriting
{
    // The writer's state: the buffer written to, the running parameter index, the index to measure and its span.
    partial class ParameterAwareTokenWriter
    {
        private readonly StringBuilder builder;
        private readonly int targetIndex;
        private int currentIndex;
        private int startOffset;
        private int length;

        public ParameterAwareTokenWriter(StringBuilder builder, int parameterIndex)
            : base(new StringWriter(builder))
        {
            this.builder = builder;
            this.targetIndex = parameterIndex;
        }
    }
}

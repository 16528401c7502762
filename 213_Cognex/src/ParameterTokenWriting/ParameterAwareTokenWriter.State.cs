using System.IO;
using System.Text;

namespace ParameterTokenWriting
{
    // The writer's state: the buffer written to, the running parameter index, the index to measure and its span.
    partial class ParameterAwareTokenWriter
    {
        private readonly StringBuilder IDHgjMPtcW;
        private readonly int iBegv9fUI8;
        private int cQygFJKFb3;
        private int PDBgxcq9U6;
        private int hl5guguZmC;

        public ParameterAwareTokenWriter(StringBuilder builder, int parameterIndex)
            : base(new StringWriter(builder))
        {
            this.IDHgjMPtcW = builder;
            this.iBegv9fUI8 = parameterIndex;
        }
    }
}

using System.IO;
using System.Text;

namespace SpanTracking
{
    // The writer's state: the buffer written to, the running parameter index, the index to measure and its span.
    partial class SpanTrackingWriter
    {
        private readonly StringBuilder sb;
        private readonly int targetIndex;
        private int parameterIndex;
        private int spanStart;
        private int spanLength;

        public SpanTrackingWriter(StringBuilder sb, int targetIndex)
            : base(new StringWriter(sb))
        {
            this.sb = sb;
            this.targetIndex = targetIndex;
        }
    }
}

namespace NodeTracking
{
    using System.IO;
    using System.Text;

    // The tracker's state: the buffer written to, the running parameter index and the index to measure.
    internal partial class NodePositionTracker
    {
        private readonly StringBuilder sb;
        private readonly int targetParameterIndex;
        private int parameterIndex;

        public NodePositionTracker(StringBuilder sb, int targetParameterIndex)
            : base(new StringWriter(sb))
        {
            this.sb = sb;
            this.targetParameterIndex = targetParameterIndex;
        }
    }
}

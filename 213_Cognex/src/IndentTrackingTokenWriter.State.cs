// The writer's state: the buffer written to, the running parameter index, the index to measure and its span.
internal partial class IndentTrackingTokenWriter
{
    private readonly global::System.Text.StringBuilder builder;
    private readonly int targetIndex;
    private int currentIndex;
    private int startOffset;
    private int length;

    public IndentTrackingTokenWriter(global::System.Text.StringBuilder builder, int parameterIndex)
        : base(new global::System.IO.StringWriter(builder))
    {
        this.builder = builder;
        this.targetIndex = parameterIndex;
    }
}

// The writer's state: the buffer written to, the running parameter index, the index to measure and its span.
internal partial class IndentTrackingTokenWriter
{
    private readonly global::System.Text.StringBuilder PE60nFadrJ;
    private readonly int b270sZTeqw;
    private int hn90fiavqq;
    private int Qlf0KfIZsT;
    private int g3C09gGTfy;

    public IndentTrackingTokenWriter(global::System.Text.StringBuilder builder, int parameterIndex)
        : base(new global::System.IO.StringWriter(builder))
    {
        this.PE60nFadrJ = builder;
        this.b270sZTeqw = parameterIndex;
    }
}

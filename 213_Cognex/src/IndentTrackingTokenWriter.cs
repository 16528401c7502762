internal partial class IndentTrackingTokenWriter : global::ICSharpCode.NRefactory.CSharp.TextWriterTokenWriter
{
    public override void StartNode(global::ICSharpCode.NRefactory.CSharp.AstNode node)
    {
        // Only the parameter whose running index currentIndex equals targetIndex is recorded; its
        // start is builder.Length before its text is written.
        if (this.currentIndex == this.targetIndex && node is global::ICSharpCode.NRefactory.CSharp.ParameterDeclaration)
        {
            this.SetIndentLevel(this.builder.Length);
        }

        base.StartNode(node);
    }

    public override void EndNode(global::ICSharpCode.NRefactory.CSharp.AstNode node)
    {
        // The base call runs first so that builder.Length already includes the parameter's written
        // text when its length is measured.
        base.EndNode(node);
        if (node is global::ICSharpCode.NRefactory.CSharp.ParameterDeclaration)
        {
            if (this.currentIndex == this.targetIndex)
            {
                // Length is end minus recorded start; for example, a start of 10 and an end of 17
                // give 7.
                this.SetNodeDepth(this.builder.Length - this.GetIndentLevel());
            }

            // The counter advances after every parameter, not just the target, so the next
            // parameter is compared against targetIndex using its own position.
            this.currentIndex++;
        }
    }

    /// <summary>
    /// Start offset in builder of the target parameter's text, set once StartNode has reached that
    /// parameter.
    /// </summary>
    public int GetIndentLevel()
    {
        return this.startOffset;
    }

    public int GetNodeDepth()
    {
        return this.length;
    }

    private void SetIndentLevel(int value)
    {
        this.startOffset = value;
    }

    private void SetNodeDepth(int value)
    {
        this.length = value;
    }
}

internal partial class IndentTrackingTokenWriter : global::ICSharpCode.NRefactory.CSharp.TextWriterTokenWriter
{
    public override void StartNode(global::ICSharpCode.NRefactory.CSharp.AstNode node)
    {
        // Only the parameter whose running index hn90fiavqq equals b270sZTeqw is recorded; its
        // start is PE60nFadrJ.Length before its text is written.
        if (this.hn90fiavqq == this.b270sZTeqw && node is global::ICSharpCode.NRefactory.CSharp.ParameterDeclaration)
        {
            this.SetIndentLevel(this.PE60nFadrJ.Length);
        }

        base.StartNode(node);
    }

    public override void EndNode(global::ICSharpCode.NRefactory.CSharp.AstNode node)
    {
        // The base call runs first so the full parameter text is counted; for example, start 12
        // and end 20 give a length of 8.
        base.EndNode(node);
        if (node is global::ICSharpCode.NRefactory.CSharp.ParameterDeclaration)
        {
            if (this.hn90fiavqq == this.b270sZTeqw)
            {
                this.SetNodeDepth(this.PE60nFadrJ.Length - this.GetIndentLevel());
            }

            // The index advances for every parameter, matched or not.
            this.hn90fiavqq++;
        }
    }

    public int GetIndentLevel()
    {
        return this.Qlf0KfIZsT;
    }

    public int GetNodeDepth()
    {
        return this.g3C09gGTfy;
    }

    private void SetIndentLevel(int value)
    {
        this.Qlf0KfIZsT = value;
    }

    private void SetNodeDepth(int value)
    {
        this.g3C09gGTfy = value;
    }
}

using System.Diagnostics;

namespace Cognex.Designer.Core.Expressions.Internal;

[DebuggerDisplay("{Semantic}: {InputTkn.Text}")]
public abstract partial class Token
{
    /// <summary>
    /// The semantic is fixed at construction.
    /// </summary>
    protected Token(string semantic)
    {
        Semantic = semantic;
    }

    internal string Semantic { get; private set; }

    /// <summary>
    /// Lets the debugger display show the input token's text.
    /// </summary>
    internal abstract InputToken InputTkn { get; }
}

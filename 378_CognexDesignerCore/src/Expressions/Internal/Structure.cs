namespace Cognex.Designer.Core.Expressions.Internal
{
    /// <summary>
    /// The resolver writes the token list as the semantics joined by ReferencesSeparatorString;
    /// tokens of NoTokenSemantic are dropped before it.
    /// </summary>
    internal static class Structure
    {
        internal const string ReferencesSeparatorString = ";";
        internal const string NoTokenSemantic = "NoToken";
    }
}

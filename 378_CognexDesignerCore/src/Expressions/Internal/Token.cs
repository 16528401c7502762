/*
 * Base type for tokens: each carries a semantic string fixed at construction and exposes its
 * source InputToken through InputTkn, which the debugger display also reads. The constants are the
 * semantic names that the tokenizer's pattern table and InputToken's casing rules switch on.
 */
using System.Diagnostics;

namespace Cognex.Designer.Core.Expressions.Internal;

[DebuggerDisplay("{Semantic}: {InputTkn.Text}")]
public abstract partial class Token
{
    // The semantics the tokenizer gives its tokens; the resolver's rules name them.
    internal const string SemanticKeywordAnd = "KeywordAnd";
    internal const string SemanticKeywordOr = "KeywordOr";
    internal const string SemanticKeywordNot = "KeywordNot";
    internal const string SemanticLogicalOperatorAnd = "LogicalOperatorAnd";
    internal const string SemanticLogicalOperatorOr = "LogicalOperatorOr";
    internal const string SemanticLogicalOperatorNot = "LogicalOperatorNot";
    internal const string SemanticComparingOperatorNe = "ComparingOperatorNe";
    internal const string SemanticComparingOperatorGe = "ComparingOperatorGe";
    internal const string SemanticComparingOperatorLe = "ComparingOperatorLe";
    internal const string SemanticComparingOperatorGt = "ComparingOperatorGt";
    internal const string SemanticComparingOperatorLt = "ComparingOperatorLt";
    internal const string SemanticComparingOperatorEq = "ComparingOperatorEq";
    internal const string SemanticArithmethicOperatorPlus = "ArithmethicOperatorPlus";
    internal const string SemanticArithmethicOperatorMinus = "ArithmethicOperatorMinus";
    internal const string SemanticArithmethicOperatorAsterisk = "ArithmethicOperatorAsterisk";
    internal const string SemanticArithmethicOperatorSlash = "ArithmethicOperatorSlash";
    /// <summary>
    /// Tokens with this semantic are never returned, because ParseTokens stops at the first one.
    /// </summary>
    internal const string SemanticValueBlob = "ValueBlob";
    internal const string SemanticValueNumber = "ValueNumber";
    internal const string SemanticValueConstant = "ValueConstant";
    /// <summary>
    /// For this semantic and the tag semantic, InputToken looks up the name to set its canonical
    /// spelling.
    /// </summary>
    internal const string SemanticValueIdentifierFunction = "ValueIdentifierFunction";
    internal const string SemanticValueIdentifierTag = "ValueIdentifierTag";

    protected Token(string semantic)
    {
        Semantic = semantic;
    }

    /// <summary>
    /// Set once in the constructor with a private setter, so a token's semantic cannot change after
    /// construction.
    /// </summary>
    internal string Semantic { get; private set; }

    /// <summary>
    /// An InputToken returns itself here, so the debugger display shows that token's own Text.
    /// </summary>
    internal abstract InputToken InputTkn { get; }
}

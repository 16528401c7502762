/*
 * Wraps one regex capture from the expression text as a token with its raw text, character index,
 * and one-based line and column in the whole input. The constructor also derives QualifiedText, a
 * canonical spelling chosen by semantic. Replace and Shift later change the text or position in
 * place.
 */
using System;
using System.Linq;
using System.Security;
using System.Text.RegularExpressions;
using static Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.Core.Expressions.Internal;

public class InputToken : Token
{
    public InputToken(string semantic, string text, Capture capture) : base(semantic)
    {
        Text = capture.Value;
        Position = capture.Index;
        // Line is one plus the number of newline sequences before Position. For example, with a
        // two-character newline and input a, newline, b, the token b is at index 3 and one newline
        // precedes it, so Line is 2.
        Line = StringExtensions.Count(text, Environment.NewLine, 0, Position, false) + 1;
        // Searches backwards through the whole prefix up to Position for the last newline. If
        // there is none, the token is on the first line, which starts at index 0.
        int lineStartPos = text.LastIndexOf(Environment.NewLine, Position, Position + 1);
        if (lineStartPos >= 0)
        {
            lineStartPos += Environment.NewLine.Length;
        }
        else
        {
            lineStartPos = 0;
        }
        // Column is one-based: in the example the newline is at index 1, so the line starts at 3
        // and Column = 3 - 3 + 1 = 1.
        Column = Position - lineStartPos + 1;
        QualifiedText = Text;
        switch (semantic)
        {
            // Names are matched case-insensitively and the registered spelling is used. A function
            // wins over a constant of the same name, and an unknown name keeps its input text.
            case SemanticValueIdentifierFunction:
                var fct =
                    Expression.SupportedFunctions.FirstOrDefault(
                        a => string.Equals(Text, a.Name, StringComparison.OrdinalIgnoreCase));
                var cst = Expression.SupportedConstants.FirstOrDefault(
                    a => string.Equals(Text, a.Name, StringComparison.OrdinalIgnoreCase));
                if (fct != null)
                {
                    QualifiedText = fct.Name;
                }
                else if (cst != null)
                {
                    QualifiedText = cst.Name;
                }
                break;
            // Leading '$' signs are stripped before the case-insensitive lookup. A found tag with
            // a non-empty name becomes '$' plus its registered name; otherwise the raw text stays.
            case SemanticValueIdentifierTag:
                var tag = Cognex.Designer.Core.Internal.Host.Tags.Tags.FirstOrDefault(
                    a =>
                        string.Equals(Text.TrimStart('$'), a.Handle.Name,
                            StringComparison.OrdinalIgnoreCase));
                QualifiedText = tag != null && tag.Handle.Name.Length > 0 ? string.Concat("$", tag.Handle.Name) : Text;
                break;
            case SemanticKeywordAnd:
                QualifiedText = Text.ToUpper();
                break;
            case SemanticKeywordOr:
                QualifiedText = Text.ToUpper();
                break;
            case SemanticKeywordNot:
                QualifiedText = Text.ToUpper();
                break;
            case SemanticLogicalOperatorNot:
                QualifiedText = Text.ToUpper();
                break;
            case SemanticValueConstant:
                QualifiedText = Text.ToUpper();
                break;
            // The and/or operator forms are lower-cased, so "&&" and "||" stay as they are, while
            // the keyword forms above are upper-cased.
            case SemanticLogicalOperatorAnd:
                QualifiedText = Text.ToLower();
                break;
            case SemanticLogicalOperatorOr:
                QualifiedText = Text.ToLower();
                break;
        }
    }

    public string Text { get; private set; }

    public string QualifiedText { get; private set; }

    public int Position { get; private set; }

    public int Line { get; private set; }

    public int Column { get; private set; }

    internal override InputToken InputTkn
    {
        get { return this; }
    }

    /// <summary>
    /// Both texts get the same value, so any canonical spelling from the constructor is lost;
    /// Position, Line and Column are left unchanged.
    /// </summary>
    internal void Replace(string value)
    {
        Text = value;
        QualifiedText = Text;
    }

    /// <summary>
    /// Shifts token position forward or backward by specified number of characters.
    /// </summary>
    internal void Shift(int line, int delta)
    {
        // Line never changes here, so only Position and, for a token on the given line, Column
        // move.
        Position += delta;

        if (line == Line)
            Column += delta;
    }
}

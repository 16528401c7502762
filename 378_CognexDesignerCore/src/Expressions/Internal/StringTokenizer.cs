/*
 * Splits an expression string into InputTokens by trying an ordered table of regular expressions
 * at the current position and keeping the longest match that starts exactly there. ParseTokens
 * scans left to right, calling GetMatchingToken once per token and advancing by that token's text
 * length, so the returned tokens cover the input without gaps up to the point where scanning
 * stops.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using static Cognex.Designer.Core.Expressions.Internal.Token;

namespace Cognex.Designer.Core.Expressions.Internal;

abstract class StringTokenizer
{
    // operators must appear before identifier so that they don't get picked up as ids
    private static readonly IList<KeyValuePair<string, Regex>> expressions = new List<KeyValuePair<string, Regex>>
    {
        new(SemanticKeywordAnd,
            new Regex(@"(?i)\b(and)\b(?-i)", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant)),
        new(SemanticKeywordOr,
            new Regex(@"(?i)\b(or)\b(?-i)", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant)),
        new(SemanticKeywordNot,
            new Regex(@"(?i)\b(not)\b(?-i)", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant)),
        new(SemanticLogicalOperatorAnd,
            new Regex(@"(?i)(and|&&)(?-i)", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant)),
        new(SemanticLogicalOperatorOr,
            new Regex(@"(?i)(or|\|\|)(?-i)", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant)),
        new(SemanticLogicalOperatorNot,
            new Regex(@"(?i)(\!|not)(?-i)", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant)),
        new(SemanticComparingOperatorNe,
            new Regex(@"((!=|\<\>)|\<[=|\s](?=\s*[a-zA-Z0-9]))")),
        new(SemanticComparingOperatorGe,
            new Regex(@"(>[=|\s](?=\s*[a-zA-Z0-9]))")),
        new(SemanticComparingOperatorLe,
            new Regex(@"(\<[=|\s](?=\s*[a-zA-Z0-9]))")),
        new(SemanticComparingOperatorGt,
            new Regex(@"(>|\s)")),
        new(SemanticComparingOperatorLt,
            new Regex(@"(\<|\s)")),
        new(SemanticComparingOperatorEq,
            new Regex(@"([=]{1,2})")),
        new(SemanticArithmethicOperatorPlus,
            new Regex(@"(\+)")),
        new(SemanticArithmethicOperatorMinus,
            new Regex(@"(-)")),
        new(SemanticArithmethicOperatorAsterisk,
            new Regex(@"(\*)")),
        new(SemanticArithmethicOperatorSlash,
            new Regex(@"(/)")),
        new(SemanticValueBlob,
            new Regex(@"""")),
        new(SemanticValueNumber,
            new Regex(@"(?<=\+|-|\*|/|\s|\()(-?[0-9]\d*(\.\d+)?)")),
        new(SemanticValueConstant,
            new Regex(@"(?<=^|,|;|$)(?-i)(?i:true|false)(?=,|;|$|\s)(?-i)(?i)")),
        new(SemanticValueIdentifierFunction,
            new Regex(@"(?=.*?([a-zA-Z][a-zA-Z0-9_]+))(?<=\b)\1(?=\()")),
        new(SemanticValueIdentifierTag,
            new Regex(@"\${[^}]+}+|((?=.*?([a-zA-Z][a-zA-Z0-9_]+))(?<=\b)\2(?![a-zA-Z0-9_\.]))"))
    };

    public static InputToken[] ParseTokens(string input)
    {
        if (string.IsNullOrWhiteSpace(input))
        {
            throw new ArgumentException(
                @"Expression input cannot be null, empty or white space.", nameof(input));
        }

        var retVal = new List<InputToken>();
        var position = 0;

        while (position < input.Length)
        {
            var tk = GetMatchingToken(input, position);

            // A double quote matches the blob pattern. When it is the best token at a position,
            // scanning stops and only the tokens before it are returned, without the quote or
            // anything after it.
            if (tk != null && tk.Semantic == SemanticValueBlob)
            {
                return retVal.ToArray();
            }
            else if (tk == null)
            {
                // No pattern produced a match starting at this position, so the position of the
                // unrecognized text is reported.
                throw new StringTokenizerException(input, position);
            }
            else
            {
                retVal.Add(tk);
                // Every pattern matches at least one character, so the position always advances
                // and the loop ends.
                position += tk.Text.Length;
            }
        }

        if (retVal.Count == 0)
        {
            throw new StringTokenizerException("Unrecognized input.", 0);
        }

        return retVal.ToArray();
    }

    /// <summary>
    /// Only a match that begins exactly at position counts, and a later pattern replaces the
    /// current token only with strictly longer text, so ties go to the earlier pattern in the
    /// table. For example, a standalone "and" matches the keyword, logical-operator and tag
    /// patterns at length 3 each, and it stays a keyword.
    /// </summary>
    public static InputToken GetMatchingToken(string input, int position)
    {
        InputToken token = null;

        foreach (var item in expressions)
        {
            // Match(input, position) lets lookbehinds see text before position. A number must
            // follow +, -, *, /, whitespace or '(', and true/false must be at the input start or
            // after a comma or semicolon.
            var match = item.Value.Match(input, position);

            if (!match.Success)
                continue;

            // A Match holds a single capture, the whole match, so each pattern gives at most one
            // candidate. Each accepted candidate builds a full InputToken, including the function,
            // constant and tag lookups.
            foreach (Capture capture in match.Captures)
            {
                if (token != null && capture.Value.Length <= token.Text.Length)
                    continue;

                if (capture.Index == position)
                {
                    token = new InputToken(item.Key, input, capture);
                }
            }
        }

        return token;
    }
}

/*
 * Splits a math or logic formula into tokens that hold start offsets and lengths rather than text:
 * parentheses, operators from sOperators, and values, which are runs of any other non-whitespace
 * characters. Whitespace, parentheses and operators all end a pending value. Two-character
 * operators are tried before one-character ones, so ">=" becomes one token, not ">" and then "=".
 * The same operator list feeds the text box's word breaking.
 */
namespace Cognex.InSight.EZBuilderView.Tools
{
    using System.Collections.Generic;
    using System.Linq;

    internal static class MathAndLogicExpressionLexer
    {
        /// <summary>
        /// "&amp;&amp;" and "||" have no one-character form, so a lone "&amp;" is value text:
        /// "a&amp;b" is a single Value token of length 3.
        /// </summary>
        static readonly string[] sOperators =
        {
            "+", "-", "*", "/",     // Math operators
            "=", ">", ">=", "<", "<=", "<>", "!", "&&", "||", "%", // Logical operators
        };

        public static IEnumerable<string> Operators { get { return sOperators; } }

        /// <summary>
        /// Lazy iterator; null or empty input yields no tokens.
        /// </summary>
        public static IEnumerable<Token> TokenizeExpression(string expression)
        {
            if (string.IsNullOrEmpty(expression))
            {
                yield break;
            }

            // Recomputed on each call by splitting the operator list by length.
            var oneDigitOperators =
                Operators.Where(op => 1 == op.Length)
                        .Select(op => op[0])
                        .ToArray();
            var twoDigitOperators =
                Operators.Where(op => 2 == op.Length)
                        .ToArray();

            Token currentToken = null;
            for (int i = 0; i < expression.Length; ++i)
            {
                var c0 = expression[i];
                // c1 is null at the last character, so a trailing ">" can match only as a
                // one-character operator.
                var c1 = i + 1 < expression.Length ?
                    expression[i + 1] :
                    (char?)null;

                // Parentheses
                if ('(' == c0)
                {
                    if (null != currentToken)
                    {
                        yield return currentToken;
                        currentToken = null;
                    }

                    yield return new Token(TokenType.OpenParen, i);
                }
                else if (')' == c0)
                {
                    if (null != currentToken)
                    {
                        yield return currentToken;
                        currentToken = null;
                    }

                    yield return new Token(TokenType.CloseParen, i);
                }

                // Two digit operators
                else if (null != c1 && twoDigitOperators.Any(op => c0 == op[0] && c1 == op[1]))
                {
                    if (null != currentToken)
                    {
                        yield return currentToken;
                        currentToken = null;
                    }

                    yield return new Token(TokenType.Operator, i, 2);
                    // Skips the operator's second character; the loop's ++i then moves past it.
                    ++i;
                }

                // One digit operators
                else if (oneDigitOperators.Contains(c0))
                {
                    if (null != currentToken)
                    {
                        yield return currentToken;
                        currentToken = null;
                    }

                    yield return new Token(TokenType.Operator, i);
                }

                // Whitespace
                else if (char.IsWhiteSpace(c0))
                {
                    if (null != currentToken)
                    {
                        yield return currentToken;
                        currentToken = null;
                    }
                }
                
                // Text
                else
                {
                    if (null != currentToken)
                    {
                        // Grows the pending value by one; for "ab+1" this yields Value(0,2),
                        // Operator(2,1), Value(3,1).
                        ++currentToken.Length;
                    }
                    else
                    {
                        currentToken = new Token(TokenType.Value, i);
                    }
                }
            }

            // Flushes a value that runs to the end of the string.
            if (null != currentToken)
            {
                yield return currentToken;
            }
        }

        public class Token
        {
            public Token(TokenType type, int startIndex, int length = 1)
            {
                Type = type;
                StartIndex = startIndex;
                Length = length;
            }
            public TokenType Type { get; private set; }
            public int StartIndex { get; private set; }
            /// <summary>
            /// Settable so the tokenizer can grow a value token in place.
            /// </summary>
            public int Length
            {
                get;
                set;
            }

            /// <summary>
            /// Exclusive end: a token starting at 3 with length 2 ends at 5.
            /// </summary>
            public int EndIndex { get { return StartIndex + Length; } }
        }

        public enum TokenType
        {
            Value,
            Operator,
            OpenParen,
            CloseParen,
        }
    }
}

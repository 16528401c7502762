/*
 * Provides word navigation over math and logic expressions for a rich text box, so that caret
 * moves and word breaks follow expression tokens rather than plain words. Character classes come
 * only from whitespace and the operator strings given at construction. Every Find method tokenizes
 * the whole text again with MathAndLogicExpressionLexer on each call and keeps no state between
 * calls. The Find methods return -1 when no token qualifies.
 */
using Cognex.InSight.Controls.UI.Controls.RichTextBoxHelpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class MathAndLogicWordBreakIdentifier : IWordBreakIdentifier
    {
        /// <summary>
        /// These values are cast to byte by GetCharacterClassFlags, so their declaration order
        /// fixes the numbers callers receive.
        /// </summary>
        private enum CharacterClasses : byte
        {
            Whitespace,
            Operator,
            SymbolicTag
        }

        private readonly IList<string> mOperators;

        public MathAndLogicWordBreakIdentifier(IEnumerable<string> operators)
        {
            // ToList copies the operators once at construction, so later changes to the source
            // sequence have no effect; a null argument makes ToList throw.
            mOperators = operators.ToList();
        }

        public bool IsDelimiter(char c)
        {
            // Only whitespace delimits words; operator characters count as a separate class, not
            // as delimiters.
            return char.IsWhiteSpace(c);
        }

        public byte GetCharacterClassFlags(char c)
        {
            CharacterClasses result;

            // Whitespace is tested first, and a character counts as an operator if it occurs
            // anywhere inside any operator string; with operators "<=" and "+", both '<' and '='
            // give Operator.
            if (char.IsWhiteSpace(c))
            {
                result = CharacterClasses.Whitespace;
            }
            else if (mOperators.Any(op => op.Contains(c)))
            {
                result = CharacterClasses.Operator;
            }
            else
            {
                // Any other character, such as a digit or letter, falls into this class.
                result = CharacterClasses.SymbolicTag;
            }

            return (byte)result;
        }

        /// <summary>
        /// The token's end is exclusive by default: a token with StartIndex 4 and Length 3 covers
        /// indices 4 to 6, and index 7 counts only when includeLastIndex is true.
        /// </summary>
        private static bool TokenIncludesCharacter(MathAndLogicExpressionLexer.Token token, int characterIndex, bool includeFirstIndex = true, bool includeLastIndex = false)
        {
            // If the character index is equal to the first index, return the value directly based on 
            // whether we want to include this index.
            if (includeFirstIndex && token.StartIndex == characterIndex)
            {
                return true;
            }
            // Next, see if the character is equal to the last index, and return based on that condition.
            else if (includeLastIndex && ((token.StartIndex + token.Length) == characterIndex))
            {
                return true;
            }

            // Otherwise, return whether the character index is within the bounds of the word.
            return ((token.StartIndex < characterIndex) && (characterIndex < (token.StartIndex + token.Length)));
        }

        private static bool TokenStartsBefore(MathAndLogicExpressionLexer.Token token, int characterIndex)
        {
            return (token.StartIndex < characterIndex);
        }

        private static bool TokenStartsAtOrBefore(MathAndLogicExpressionLexer.Token token, int characterIndex)
        {
            return (token.StartIndex <= characterIndex);
        }

        private static MathAndLogicExpressionLexer.Token FindNextToken(IEnumerable<MathAndLogicExpressionLexer.Token> tokens, int index)
        {
            // Returns the first token in sequence order that starts strictly after index; this is
            // the nearest one only if the tokens come in ascending order.
            return tokens.FirstOrDefault((t => t.StartIndex > index));
        }

        public int FindBeginningOfWord(string text, int currentIndex)
        {
            IEnumerable<MathAndLogicExpressionLexer.Token> tokens = MathAndLogicExpressionLexer.TokenizeExpression(text);
            // The strict comparison makes a caret at a token's start move to the previous token:
            // with tokens at 0 and 4, index 4 gives 0 and index 5 gives 4.
            MathAndLogicExpressionLexer.Token previousToken = tokens.LastOrDefault(t => TokenStartsBefore(t, currentIndex));

            if (previousToken == null)
            {
                return -1;
            }

            return previousToken.StartIndex;
        }

        public int FindBeginningOfNextWord(string text, int currentIndex)
        {
            IEnumerable<MathAndLogicExpressionLexer.Token> tokens = MathAndLogicExpressionLexer.TokenizeExpression(text);
            MathAndLogicExpressionLexer.Token nextToken = FindNextToken(tokens, currentIndex);

            if (nextToken == null)
            {
                return -1;
            }

            return nextToken.StartIndex;
        }

        public int FindBeginningWordBreak(string text, int currentIndex)
        {
            IEnumerable<MathAndLogicExpressionLexer.Token> tokens = MathAndLogicExpressionLexer.TokenizeExpression(text);
            // The comparison is inclusive, so with a token at 4, index 4 yields 3, the position
            // just before it.
            MathAndLogicExpressionLexer.Token previousToken = tokens.LastOrDefault(t => TokenStartsAtOrBefore(t, currentIndex));

            if (previousToken == null)
            {
                return -1;
            }

            // A token starting at 0 also yields -1 here, the same value as finding no token.
            return (previousToken.StartIndex - 1);
        }

        public int FindEndingWordBreak(string text, int currentIndex)
        {
            IList<MathAndLogicExpressionLexer.Token> tokens = MathAndLogicExpressionLexer.TokenizeExpression(text).ToList();
            // Because the end is exclusive, a caret just past a token or in whitespace finds
            // nothing here.
            MathAndLogicExpressionLexer.Token previousToken = tokens.FirstOrDefault(t => TokenIncludesCharacter(t, currentIndex));

            //Check for one-letter tokens where a word should have been returned. If so, return the next token if available
            previousToken = previousToken ?? FindNextToken(tokens, currentIndex);

            // When no token contains the caret, the fallback above has already tried the next
            // token that starts after it.
            if (previousToken == null)
            {
                return -1;
            }

            // Returns the exclusive end, so a token at 4 with length 3 gives 7.
            return previousToken.StartIndex + previousToken.Length;
        }
    }
}

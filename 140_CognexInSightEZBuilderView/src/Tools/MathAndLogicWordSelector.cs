using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.InSight.EZBuilderView.Tools
{
    /// <summary>
    /// Token-based selection changes for the expression editor. Every public method reports whether
    /// the start or the length changed.
    /// </summary>
    public static class MathAndLogicWordSelector
    {
        public enum SelectionAnchor
        {
            SelectionStart,
            SelectionEnd
        }

        private class Selection
        {
            public Selection(int start, int length)
            {
                Start = start;
                Length = length;
            }

            public int Start { get; private set; }
            public int Length { get; private set; }
            public int End
            {
                get
                {
                    return (Start + Length);
                }
            }
        }

        /// <summary>
        /// Overlap on half-open ranges. A token that only touches the selection edge is not
        /// included, and neither is any token when the selection is empty.
        /// </summary>
        private static bool SelectionIncludesToken(Selection selection, MathAndLogicExpressionLexer.Token token)
        {
            // Check to see whether the start of the token lies outside of our selection by ensuring
            // the token begins before the end of the selection.
            if (token.StartIndex >= selection.End)
            {
                return false;
            }

            // Check to see whether the end of the token lies outside of our selection by ensuring that
            // the token ends after the start of the selection. 
            if (token.EndIndex <= selection.Start)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Expands the specified selection to the end of the token in which the selection ended.
        /// </summary>
        private static Selection ExpandSelectionToRight(Selection selection, IEnumerable<MathAndLogicExpressionLexer.Token> tokens)
        {
            var selectedTokens = GetSelectionTokens(selection, tokens, false, true).ToList();
            var expandedToken = selectedTokens.LastOrDefault();

            if (expandedToken == null)
            {
                return selection;
            }

            // The start stays fixed and the end moves to the end of the last included or adjacent
            // token.
            return new Selection(selection.Start, (expandedToken.EndIndex - selection.Start));
        }

        /// <summary>
        /// Reduces the specified selection from its end to the end of the last token included in the selection.
        /// </summary>
        private static Selection ReduceSelectionFromRight(Selection selection, IEnumerable<MathAndLogicExpressionLexer.Token> tokens)
        {
            // If the selection contains no characters, there is nothing left to be reduced.
            if (selection.Length == 0)
            {
                return selection;
            }

            var includedTokens = GetSelectionTokens(selection, tokens, false, false);
            var reducedToken = includedTokens.LastOrDefault();

            if (reducedToken == null)
            {
                return selection;
            }

            // The end moves back to the start of the last included token, so that token is
            // dropped. Max keeps the length at least 0 when that token begins before the
            // selection.
            return new Selection(selection.Start, Math.Max(0, (reducedToken.StartIndex - selection.Start)));
        }

        /// <summary>
        /// Reduces the specified selection from its start to the start of the first token included in the selection.
        /// </summary>
        private static Selection ReduceSelectionFromLeft(Selection selection, IEnumerable<MathAndLogicExpressionLexer.Token> tokens)
        {
            // If the selection contains no characters, there is nothing left to be reduced.
            if (selection.Length == 0)
            {
                return selection;
            }

            var includedTokens = GetSelectionTokens(selection, tokens, false, false);
            var reducedToken = includedTokens.FirstOrDefault();

            if (reducedToken == null)
            {
                return selection;
            }

            // The start moves past the first included token. Min keeps the start no later than the
            // selection end.
            var startIndex = Math.Min(reducedToken.EndIndex, selection.End);

            return new Selection(startIndex, (selection.End - startIndex));
        }

        /// <summary>
        /// Expands the specified selection to the start of the token in which the selection started.
        /// </summary>
        private static Selection ExpandSelectionToLeft(Selection selection, IEnumerable<MathAndLogicExpressionLexer.Token> tokens)
        {
            var selectedTokens = GetSelectionTokens(selection, tokens, true, false);
            var expandedToken = selectedTokens.FirstOrDefault();
            
            if (expandedToken == null)
            {
                return selection;
            }

            // Min keeps an adjacent token that ended at the start from moving the start to the
            // right.
            var startIndex = Math.Min(expandedToken.StartIndex, selection.Start);

            return new Selection(startIndex, (selection.End - startIndex));
        }

        /// <summary>
        /// Expands the specified selection so that it covers every token it touches completely.
        /// </summary>
        public static bool ExpandSelectionToWordBoundaries(
            string text,
            ref int selectionStart,
            ref int selectionLength
            )
        {
            var originalSelection = new Selection(selectionStart, selectionLength);

            // An empty selection overlaps no token, so it returns false here without changing
            // anything.
            var includedTokens = MathAndLogicExpressionLexer.TokenizeExpression(text).Where(t => SelectionIncludesToken(originalSelection, t)).ToList();
            var firstToken = includedTokens.FirstOrDefault();

            if (firstToken == null)
            {
                return false;
            }

            var lastToken = includedTokens.Last();

            selectionStart = firstToken.StartIndex;
            selectionLength = ((lastToken.StartIndex + lastToken.Length) - firstToken.StartIndex);

            return ((selectionStart != originalSelection.Start) || (selectionLength != originalSelection.Length));
        }

        /// <summary>
        /// Updates the given text selection to either expand or contract based on the specified anchor.
        /// </summary>
        public static bool UpdateSelection(
            string text, 
            SelectionAnchor anchor, 
            bool moveRight, 
            ref int selectionStart, 
            ref int selectionLength
            )
        {
            var originalSelection = new Selection(selectionStart, selectionLength);
            var updatedSelection = originalSelection;

            var tokens = MathAndLogicExpressionLexer.TokenizeExpression(text).ToList();

            // The anchor is the fixed end. Moving toward the anchor shrinks the selection and
            // moving away grows it.
            if (anchor == SelectionAnchor.SelectionStart)
            {
                if (moveRight)
                {
                    updatedSelection = ExpandSelectionToRight(originalSelection, tokens);
                }
                else
                {
                    updatedSelection = ReduceSelectionFromRight(originalSelection, tokens);
                }
            }
            else if (anchor == SelectionAnchor.SelectionEnd)
            {
                if (moveRight)
                {
                    updatedSelection = ReduceSelectionFromLeft(originalSelection, tokens);
                }
                else
                {
                    updatedSelection = ExpandSelectionToLeft(originalSelection, tokens);
                }
            }

            selectionStart = updatedSelection.Start;
            selectionLength = updatedSelection.Length;

            return ((selectionStart != originalSelection.Start) || (selectionLength != originalSelection.Length));
        }

        /// <summary>
        /// Selects the next "word" in the specified text based on the specified selection.
        /// </summary>
        public static bool SelectNextWord(
            string text,
            ref int selectionStart,
            ref int selectionLength
            )
        {
            var originalSelection = new Selection(selectionStart, selectionLength);

            var updatedSelection = originalSelection;

            // The first token at or after the selection end is chosen. If there is none, the
            // selection is left as it is.
            var nextToken = MathAndLogicExpressionLexer.TokenizeExpression(text).FirstOrDefault(t => (t.StartIndex >= originalSelection.End));
            if (nextToken != null)
            {
                updatedSelection = new Selection(nextToken.StartIndex, nextToken.Length);
            }

            selectionStart = updatedSelection.Start;
            selectionLength = updatedSelection.Length;

            return ((selectionStart != originalSelection.Start) || (selectionLength != originalSelection.Length));
        }

        /// <summary>
        /// Selects the previous "word" in the specified text based on the specified selection.
        /// </summary>
        public static bool SelectPreviousWord(
            string text,
            ref int selectionStart,
            ref int selectionLength
            )
        {
            var originalSelection = new Selection(selectionStart, selectionLength);

            var updatedSelection = originalSelection;

            // At the start of the text, the selection collapses to empty instead of searching.
            if (selectionStart == 0)
            {
                updatedSelection = new Selection(0, 0);
            }
            else
            {
                // Only tokens that end at or before the selection start qualify.
                var previousToken = MathAndLogicExpressionLexer.TokenizeExpression(text).LastOrDefault(t => t.EndIndex <= originalSelection.Start);
                if (previousToken != null)
                {
                    updatedSelection = new Selection(previousToken.StartIndex, previousToken.Length);
                }
            }
            
            selectionStart = updatedSelection.Start;
            selectionLength = updatedSelection.Length;

            return ((selectionStart != originalSelection.Start) || (selectionLength != originalSelection.Length));
        }

        /// <summary>
        /// Returns the tokens from the specified list that are contained within the specified selection.
        /// </summary>
        /// <param name="expandLeft">
        /// If true, tokens that end on the selection's initial character are considered "included".
        /// </param>
        /// <param name="expandRight">
        /// If true, tokens that start on the selection's last character are considered "included".
        /// </param>
        private static IEnumerable<MathAndLogicExpressionLexer.Token> GetSelectionTokens(Selection selection, IEnumerable<MathAndLogicExpressionLexer.Token> source, bool expandLeft = false, bool expandRight = false)
        {
            foreach (var includedToken in source)
            {
                bool isIncludedToken = false;

                if (SelectionIncludesToken(selection, includedToken))
                {
                    isIncludedToken = true;
                }
                else if ((expandLeft) && (includedToken.EndIndex == selection.Start))
                {
                    isIncludedToken = true;
                }
                else if ((expandRight) && (includedToken.StartIndex == selection.End))
                {
                    isIncludedToken = true;
                }
                else if (includedToken.StartIndex > selection.Start)
                {
                    break;
                }
                
                if (isIncludedToken)
                {
                    yield return includedToken;
                }
            }
        }
    }
}

/*
 * Builds one WPF flow-document section for a single diff chunk. It first colours the section by
 * the chunk's operation, then fills one paragraph with filter results, search highlights, or the
 * chunk text cut down to a line budget. FileDiffControlViewModel creates one section per chunk for
 * each side and passes the operation to hide. That side's exclusive text is painted white on
 * white, so it still takes up space in the layout and both documents keep the same chunks in the
 * same order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Documents;
using System.Windows.Media;

namespace Cognex.Diff.UI
{
    using DiffMatchPatch; // the diff library (package DiffMatchPatch); named in here, where Diff would otherwise name the namespace Cognex.Diff
    public class DiffSection : Section
    {
        public DiffSection(Diff d, bool showWholeFile, string searchFilter, bool filterEnabled, int maxLinesForChanged, int maxLinesForUnchanged, Brush highlightBrush, Operation diffOperationToHide)
        {
            Paragraph paragraph = new Paragraph();
            string text;
            // Only one trailing CRLF is removed; any other text has all trailing whitespace
            // trimmed (TrimEnd with an empty array trims whitespace). Example: "a\r\n\r\n" becomes
            // "a\r\n", and "a \n" becomes "a".
            if (d.text.EndsWith("\r\n"))
            {
                text = d.text.Substring(0, d.text.Length - 2);
            }
            else
            {
                text = d.text.TrimEnd(new char[0]);
            }
            // Colouring must come first, because GetParagraphWithHighlightedSearchText reads
            // Foreground to detect a hidden chunk.
            this.SetColorOfSectionForOperationType(d, diffOperationToHide);
            if (filterEnabled)
            {
                // The chunk text is lowercased before the search, so the filter must already be
                // lowercase; LoadDiffs makes it so. A chunk with no match collapses to "[...]". An
                // empty filter never collapses a chunk.
                if (searchFilter.Length > 0 && !text.ToLower().Contains(searchFilter))
                {
                    paragraph.Inlines.Add("[...]");
                }
                else
                {
                    paragraph = this.GetParagraphWithHighlightedSearchText(paragraph, d, filterEnabled, searchFilter, highlightBrush);
                }
            }
            else
            {
                // Outside filter mode, and unless the whole file was requested, unchanged chunks
                // are cut to maxLinesForUnchanged lines and changed ones to maxLinesForChanged.
                if (!showWholeFile)
                {
                    if (d.operation == Operation.EQUAL)
                    {
                        text = this.MinifyDiff(text, maxLinesForUnchanged);
                    }
                    else
                    {
                        text = this.MinifyDiff(text, maxLinesForChanged);
                    }
                }
                paragraph.Inlines.Add(text);
            }
            base.Blocks.Add(paragraph);
        }
        /// <summary>
        /// If the chunk's operation equals the one to hide, the chunk gets white text on a white
        /// background. It stays in the layout but cannot be read.
        /// </summary>
        private void SetColorOfSectionForOperationType(Diff d, Operation operationTypeToHide)
        {
            base.Foreground = DiffColor.StandardTextColor;
            if (d.operation == Operation.DELETE)
            {
                base.Background = DiffColor.RemoveColor;
            }
            else if (d.operation == Operation.EQUAL)
            {
                base.Background = DiffColor.EqualColor;
            }
            else if (d.operation == Operation.INSERT)
            {
                base.Background = DiffColor.AddColor;
            }
            if (d.operation == operationTypeToHide)
            {
                base.Background = DiffColor.HideTextColor;
                base.Foreground = DiffColor.HideTextColor;
            }
        }
        private Paragraph GetParagraphWithHighlightedSearchText(Paragraph unchangedParagraph, Diff diff, bool filterEnabled, string searchText, Brush highlightBrush)
        {
            Paragraph paragraph = new Paragraph();
            // A non-equal chunk already painted in the hide colour is added as plain text, so
            // matches inside hidden text are not marked.
            if (diff.operation != Operation.EQUAL && base.Foreground == DiffColor.HideTextColor)
            {
                paragraph.Inlines.Add(diff.text);
                return paragraph;
            }
            foreach (Run inline in this.GetPlainTextAndHighlightTextElements(diff.text, searchText, highlightBrush))
            {
                paragraph.Inlines.Add(inline);
            }
            return paragraph;
        }
        /// <summary>
        /// Each match is wrapped in "~|~" markers using the $&amp; substitution, and the text is
        /// then split on the marker, so matches alternate with the text between them. Example: "Foo
        /// bar foo" searched for "foo" splits into "", "Foo", " bar ", "foo", "". The two matches
        /// are highlighted, and the empty pieces become empty runs.
        /// </summary>
        private IEnumerable<Run> GetPlainTextAndHighlightTextElements(string inputText, string searchText, Brush highlightBrush)
        {
            List<Run> list = new List<Run>();
            if (searchText.Length == 0)
            {
                list.Add(new Run(inputText));
                return list;
            }
            string value = "~|~";
            // The search text is escaped so it is matched literally. Each piece below gets the
            // same escaping and lowercasing, so escaped characters such as spaces compare the same
            // way on both sides.
            searchText = Regex.Escape(searchText).ToLower();
            inputText = Regex.Replace(inputText, searchText, value + "$&" + value, RegexOptions.IgnoreCase);
            string[] array = inputText.Split(new[] { value }, System.StringSplitOptions.None);
            foreach (string text in array)
            {
                if (Regex.Escape(text).ToLower().Contains(searchText))
                {
                    list.Add(new Run(text)
                    {
                        Background = highlightBrush
                    });
                }
                else
                {
                    list.Add(new Run(text));
                }
            }
            return list;
        }
        private string MinifyDiff(string text, int displayLength)
        {
            string result = text;
            if (result.Count((char b) => b == '\n') > displayLength)
            {
                List<string> list = result.Split('\n').ToList<string>();
                List<string> range = list.GetRange(list.Count - displayLength / 2, displayLength / 2);
                List<string> range2 = list.GetRange(0, displayLength / 2);
                result = string.Join("\n", range2) + "\n\n[...]\n\n" + string.Join("\n", range);
            }
            return result;
        }
    }
}

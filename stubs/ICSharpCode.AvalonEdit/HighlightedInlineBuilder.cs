// Stands in for AvalonEdit's HighlightedInlineBuilder (namespace ICSharpCode.AvalonEdit.Highlighting): a text with
// font weights set on spans of it, turned into WPF runs that a TextBlock shows.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;

namespace ICSharpCode.AvalonEdit.Highlighting
{
    public sealed class HighlightedInlineBuilder
    {
        private readonly string text;

        private readonly FontWeight?[] weights;

        public HighlightedInlineBuilder(string text)
        {
            this.text = text ?? throw new ArgumentNullException(nameof(text));
            this.weights = new FontWeight?[this.text.Length];
        }

        public string Text => this.text;

        /// <summary>Sets the weight of the characters from offset on, length of them (clipped to the text).</summary>
        public void SetFontWeight(int offset, int length, FontWeight weight)
        {
            int start = Math.Max(0, offset);
            int end = Math.Min(this.text.Length, offset + length);
            for (int i = start; i < end; i++)
                this.weights[i] = weight;
        }

        /// <summary>One run for each stretch of text of the same weight.</summary>
        public Run[] CreateRuns()
        {
            var runs = new List<Run>();
            int start = 0;
            for (int i = 1; i <= this.text.Length; i++)
            {
                if (i < this.text.Length && this.weights[i] == this.weights[start])
                    continue;
                var run = new Run(this.text.Substring(start, i - start));
                if (this.weights[start].HasValue)
                    run.FontWeight = this.weights[start].Value;
                runs.Add(run);
                start = i;
            }

            return runs.ToArray();
        }
    }
}

/*
 * Supplies one AvalonEdit completion-list entry that shows its text and inserts that text when
 * chosen.
 */
using System;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;

namespace Cognex.Designer.IDE.Internal
{
	internal class CompletionData : ICompletionData
	{
		public CompletionData(string text, string description, ImageSource image)
		{
			Image = image;
			Text = text;
			Description = description;
		}

		public ImageSource Image { get; }

		/// <summary>
		/// Every entry has priority zero, so none is ranked above another.
		/// </summary>
		public double Priority => 0;

		public string Text { get; }

		public object Content => Text;

		public object Description { get; }

		public void Complete(TextArea textArea, ISegment completionSegment, EventArgs insertionRequestEventArgs)
		{
			// Replace overwrites the whole completion segment, so a partly typed word is swapped
			// for the full text rather than appended to.
			textArea.Document.Replace(completionSegment, Text);
		}
	}
}

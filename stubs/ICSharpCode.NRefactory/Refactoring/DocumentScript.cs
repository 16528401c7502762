// Stands in for NRefactory's DocumentScript (namespace ICSharpCode.NRefactory.CSharp.Refactoring): edits a document at
// the places of the original document's nodes, keeping track of how earlier edits moved later offsets.
using System;
using System.Collections.Generic;
using ICSharpCode.NRefactory.Editor;

namespace ICSharpCode.NRefactory.CSharp.Refactoring
{
    public class DocumentScript : IDisposable
    {
        private readonly IDocument currentDocument;

        // the edits made so far: offset in the original document and how many characters they added there
        private readonly List<KeyValuePair<int, int>> shifts = new List<KeyValuePair<int, int>>();

        public DocumentScript(IDocument document, CSharpFormattingOptions formattingOptions, TextEditorOptions options)
        {
            this.currentDocument = document;
            this.OriginalDocument = new StringBuilderDocument(document.Text);
            this.FormattingOptions = formattingOptions;
            this.Options = options;
        }

        public IDocument OriginalDocument { get; }

        public CSharpFormattingOptions FormattingOptions { get; }

        public TextEditorOptions Options { get; }

        public int GetCurrentOffset(int originalDocumentOffset)
        {
            var offset = originalDocumentOffset;
            foreach (var shift in this.shifts)
            {
                if (shift.Key <= originalDocumentOffset)
                {
                    offset += shift.Value;
                }
            }

            return offset;
        }

        public int GetCurrentOffset(TextLocation originalDocumentLocation) =>
            this.GetCurrentOffset(this.OriginalDocument.GetOffset(originalDocumentLocation));

        public void Replace(AstNode node, AstNode newNode)
        {
            var start = this.OriginalDocument.GetOffset(node.StartLocation);
            var end = this.OriginalDocument.GetOffset(node.EndLocation);
            this.Replace(start, end - start, newNode.GetText());
        }

        public void InsertAfter(AstNode node, AstNode newNode) =>
            this.Insert(this.OriginalDocument.GetOffset(node.EndLocation), newNode.GetText());

        public void InsertBefore(AstNode node, AstNode newNode) =>
            this.Insert(this.OriginalDocument.GetOffset(node.StartLocation), newNode.GetText());

        public void InsertText(int offset, string text) => this.currentDocument.Insert(offset, text);

        public void Dispose()
        {
        }

        private void Insert(int originalOffset, string text) => this.Replace(originalOffset, 0, text);

        private void Replace(int originalOffset, int originalLength, string text)
        {
            this.currentDocument.Replace(this.GetCurrentOffset(originalOffset), originalLength, text);
            this.shifts.Add(new KeyValuePair<int, int>(originalOffset, text.Length - originalLength));
        }
    }
}

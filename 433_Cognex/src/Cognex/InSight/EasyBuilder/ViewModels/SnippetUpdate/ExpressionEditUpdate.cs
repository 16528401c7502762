namespace Cognex.InSight.EasyBuilder.ViewModels.SnippetUpdate
{
    using System;

    /// <summary>
    /// Rewrites the expression of the cell at an offset from the snippet's origin: <c>edit</c> gets the buffer and
    /// the expression, and <c>finish</c> then gets the edited text (the callers give the identity). A snippet without
    /// that cell is left as it is.
    /// </summary>
    public class ExpressionEditUpdate : ISnippetUpdate
    {
        private readonly SolmetorCellLocation offset;
        private readonly Func<PasteBuffer, string, string> edit;
        private readonly Func<string, string> finish;

        public ExpressionEditUpdate(SolmetorCellLocation offset, Func<PasteBuffer, string, string> edit, Func<string, string> finish)
        {
            this.offset = offset;
            this.edit = edit;
            this.finish = finish;
        }

        public PasteBuffer Apply(PasteBuffer pasteBuffer)
        {
            PasteBuffer result = pasteBuffer.Clone();
            PasteBufferCell cell = result.GetCellAt(result.GetLocationFromOrigin(offset));
            if (cell == null || cell.Expression == null)
            {
                return result;
            }

            cell.Expression = finish(edit(result, cell.Expression));
            return result;
        }
    }
}

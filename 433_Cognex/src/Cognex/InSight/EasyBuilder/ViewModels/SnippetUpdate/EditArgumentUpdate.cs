namespace Cognex.InSight.EasyBuilder.ViewModels.SnippetUpdate
{
    using System;
    using SolmetorParse = Cognex.InSight.Internal.SolmetorParse;

    /// <summary>
    /// Replaces one argument of the expression of the cell at an offset from the snippet's origin with the text
    /// that <c>createArgument</c> makes. A snippet without that cell is left as it is.
    /// </summary>
    public class EditArgumentUpdate : ISnippetUpdate
    {
        private readonly SolmetorCellLocation offset;
        private readonly Func<PasteBuffer, string> createArgument;
        private readonly int argumentIndex;
        private readonly SnippetLocalizer localizer;
        private readonly bool localizeArgument;

        /// <param name="localizeArgument">true: the new argument is a cell name (a resource key) that
        /// <paramref name="localizer"/> turns into the tool's localized cell name.</param>
        public EditArgumentUpdate(SolmetorCellLocation offset, Func<PasteBuffer, string> createArgument, int argumentIndex, SnippetLocalizer localizer, bool localizeArgument)
        {
            this.offset = offset;
            this.createArgument = createArgument;
            this.argumentIndex = argumentIndex;
            this.localizer = localizer;
            this.localizeArgument = localizeArgument;
        }

        public PasteBuffer Apply(PasteBuffer pasteBuffer)
        {
            PasteBuffer result = pasteBuffer.Clone();
            PasteBufferCell cell = result.GetCellAt(result.GetLocationFromOrigin(offset));
            if (cell == null || cell.Expression == null)
            {
                return result;
            }

            string argument = createArgument(result);
            if (localizeArgument && localizer != null)
            {
                argument = localizer.LocalizeToolCellName(SnippetPasteBuffer.GetToolName(result), argument, false);
            }

            cell.Expression = SolmetorParse.ReplaceArg(cell.Expression, argumentIndex, argument);
            return result;
        }
    }
}

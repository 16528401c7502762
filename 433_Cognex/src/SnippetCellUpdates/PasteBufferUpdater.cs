/*
 * Rewrites a pasted snippet by renaming two cells and rebuilding the expressions of two other
 * cells. Apply works on a clone of the input and runs the four updates in a fixed order: two name
 * updates, then two argument updates. Each update gets the buffer returned by the previous one.
 * The four target locations are static and are set once in the static constructor. The argument
 * updates compute their new text through BuildResultArgument. That method points each expression
 * at column 0 of the row where the cell was pasted.
 */
using Cognex.InSight;

namespace SnippetCellUpdates
{
    internal class PasteBufferUpdater : Cognex.InSight.EasyBuilder.ViewModels.SnippetUpdate.ISnippetUpdate
        {
            private readonly Cognex.InSight.EasyBuilder.ViewModels.SnippetUpdate.CellNameUpdate firstNameUpdate;
            private readonly Cognex.InSight.EasyBuilder.ViewModels.SnippetUpdate.CellNameUpdate secondNameUpdate;
            private readonly Cognex.InSight.EasyBuilder.ViewModels.SnippetUpdate.EditArgumentUpdate firstArgumentUpdate;
            private readonly Cognex.InSight.EasyBuilder.ViewModels.SnippetUpdate.EditArgumentUpdate secondArgumentUpdate;

            /// <summary>
            /// Offsets within the snippet, shared by all instances and assigned only in the static
            /// constructor.
            /// </summary>
            private static readonly Cognex.InSight.SolmetorCellLocation FirstNameLocation;
            private static readonly Cognex.InSight.SolmetorCellLocation SecondNameLocation;
            private static readonly Cognex.InSight.SolmetorCellLocation FirstArgumentLocation;
            private static readonly Cognex.InSight.SolmetorCellLocation SecondArgumentLocation;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PasteBufferUpdater(Cognex.InSight.EasyBuilder.ViewModels.SnippetLocalizer localizer)
            {
            firstNameUpdate = new Cognex.InSight.EasyBuilder.ViewModels.SnippetUpdate.CellNameUpdate(FirstNameLocation, (string)Strings.PbwCxcP1vV(7654), true, false);
            secondNameUpdate = new Cognex.InSight.EasyBuilder.ViewModels.SnippetUpdate.CellNameUpdate(SecondNameLocation, (string)Strings.PbwCxcP1vV(7706), true, false);
                // The lambda runs when the update is applied and receives the buffer being
                // updated, so it sees that buffer's paste origin.
                firstArgumentUpdate = new Cognex.InSight.EasyBuilder.ViewModels.SnippetUpdate.EditArgumentUpdate(FirstArgumentLocation, snippet => BuildResultArgument(snippet, FirstArgumentLocation), 0, localizer, false);
                secondArgumentUpdate = new Cognex.InSight.EasyBuilder.ViewModels.SnippetUpdate.EditArgumentUpdate(SecondArgumentLocation, snippet => BuildResultArgument(snippet, SecondArgumentLocation), 0, localizer, false);
            }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Cognex.InSight.EasyBuilder.ViewModels.PasteBuffer Apply(Cognex.InSight.EasyBuilder.ViewModels.PasteBuffer snippet)
            {
                Cognex.InSight.EasyBuilder.ViewModels.PasteBuffer c;
                // The chain starts from snippet.Clone() rather than from the caller's buffer
                // itself.
                c = (Cognex.InSight.EasyBuilder.ViewModels.PasteBuffer)(snippet.Clone());
            c = firstNameUpdate.Apply(c);
            c = secondNameUpdate.Apply(c);
                // Argument updates run after both name updates, so they receive the buffer that
                // the name updates returned.
                c = (Cognex.InSight.EasyBuilder.ViewModels.PasteBuffer)(firstArgumentUpdate.Apply(c));
            c = (Cognex.InSight.EasyBuilder.ViewModels.PasteBuffer)(secondArgumentUpdate.Apply(c));
            return c;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private static string BuildResultArgument(Cognex.InSight.EasyBuilder.ViewModels.PasteBuffer snippet, Cognex.InSight.SolmetorCellLocation offset)
        {
            // Converts the snippet offset into the location in the pasted buffer. For example,
            // offset (3, 2) becomes some pasted row r, and the reference built next is (r, 0).
            var b = snippet.GetLocationFromOrigin(offset); // pasted cell position
            var e = new Cognex.InSight.SolmetorCellLocation(b.Row, 0);
            // The two true flags are passed to the location's text formatting, and the result is
            // the reference inserted into the new expression.
            var f = e.ToString(true, true);
            var expression = ((Cognex.InSight.EasyBuilder.ViewModels.PasteBufferCell)snippet.GetCellAt(b)).Expression;
            // Joins four pieces: what FindArg returns for index 0 of the cell's current
            // expression, a fixed string, the column-0 reference, and a closing fixed string.
            return string.Concat(Cognex.InSight.Internal.SolmetorParse.FindArg((string)expression, 0), (string)Strings.PbwCxcP1vV(8072), f, (string)Strings.PbwCxcP1vV(6794));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] static PasteBufferUpdater()
        {
            // Each name cell shares a row with an argument cell: rows 3 and 5, with names in
            // column 5 and arguments in column 2.
            FirstNameLocation = new Cognex.InSight.SolmetorCellLocation(3, 5);
            SecondNameLocation = new Cognex.InSight.SolmetorCellLocation(5, 5);
            FirstArgumentLocation = new Cognex.InSight.SolmetorCellLocation(3, 2);
            SecondArgumentLocation = new Cognex.InSight.SolmetorCellLocation(5, 2);

        }
    }
}

/*
 * Each public method reads the current multi-element selection, stops if it is null or has fewer
 * than two elements, and otherwise appends a new AlignCommand to the current document's command
 * queue. The methods differ only in the AlignmentMode they pass: Lefts, Rights, Tops, Centers,
 * Middles or Bottoms. They share no state, and none depends on another being called first.
 */
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.ServiceLocator;

namespace Cognex.Designer.HMI.IDE.Actions
{
    /// <summary>
    /// Alignment of elements in HMI page.
    /// </summary>
    internal sealed class Align
    {
        /// <summary>
        /// The private constructor blocks instances, since every member shown is static.
        /// </summary>
        private Align()
        {
        }

        /// <summary>
        /// Aligns the selected elements to left.
        /// </summary>
        public static void AlignLeft()
        {
            // The selection is read once into a local, so the null check, the count check and the
            // command all use the same array.
            var selection = UIHelper.Selection.Multiple;

            if (selection == null)
                return;

            // One element has nothing to line up against, so no command is appended for it and the
            // document's queue is left unchanged.
            if (selection.Length < 2)
                return;

            // The alignment is not applied here; it is wrapped in an AlignCommand and appended to
            // the queue of the document that is current at this moment.
            Locator.Current.GetInstance<IDocumentManager>().CurrentDocument
                .Queue.AppendNewCommand(new AlignCommand(selection, AlignmentMode.Lefts));
        }

        /// <summary>
        /// Aligns the selected elements to right.
        /// </summary>
        public static void AlignRight()
        {
            var selection = UIHelper.Selection.Multiple;

            if (selection == null)
                return;

            if (selection.Length < 2)
                return;

            Locator.Current.GetInstance<IDocumentManager>().CurrentDocument
                .Queue.AppendNewCommand(new AlignCommand(selection, AlignmentMode.Rights));
        }

        /// <summary>
        /// Aligns the selected elements to top.
        /// </summary>
        public static void AlignTop()
        {
            // The same guards apply here as in the other methods, so a single selected element is
            // ignored.
            var selection = UIHelper.Selection.Multiple;

            if (selection == null)
                return;

            if (selection.Length < 2)
                return;

            ((DocumentEditor)Locator.Current.GetInstance<IDocumentManager>().CurrentDocument)
                .Queue.AppendNewCommand(new AlignCommand(selection, AlignmentMode.Tops));
        }
        /// <summary>
        /// Aligns the selected elements to center.
        /// </summary>
        public static void AlignCenter()
        {
            var selection = UIHelper.Selection.Multiple;

            if (selection == null)
                return;

            if (selection.Length < 2)
                return;

            Locator.Current.GetInstance<IDocumentManager>().CurrentDocument
                .Queue.AppendNewCommand(new AlignCommand(selection, AlignmentMode.Centers));
        }

        /// <summary>
        /// Aligns the selected elements to middle.
        /// </summary>
        public static void AlignMiddle()
        {
            var selection = UIHelper.Selection.Multiple;

            if (selection == null)
                return;

            if (selection.Length < 2)
                return;

            Locator.Current.GetInstance<IDocumentManager>().CurrentDocument
                .Queue.AppendNewCommand(new AlignCommand(selection, AlignmentMode.Middles));
        }

        /// <summary>
        /// Aligns the selected elements to bottom.
        /// </summary>
        public static void AlignBottom()
        {
            // This repeats the pattern of the other methods with AlignmentMode.Bottoms.
            var selection = UIHelper.Selection.Multiple;

            if (selection == null)
                return;

            if (selection.Length < 2)
                return;

            Locator.Current.GetInstance<IDocumentManager>().CurrentDocument
                .Queue.AppendNewCommand(new AlignCommand(selection, AlignmentMode.Bottoms));
        }

	}
}

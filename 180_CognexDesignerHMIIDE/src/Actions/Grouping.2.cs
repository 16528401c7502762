/*
 * Ungroups the single selected element by wrapping it in a GroupingCommand, with its flag set to
 * false, and appending that command to the current document's command queue.
 */
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.Commands;
using Cognex.ServiceLocator;

namespace Cognex.Designer.HMI.IDE.Actions
{
    internal sealed class Grouping
    {
        #region Singleton

        private Grouping() { }

        private static Grouping Singleton;

        #endregion

        #region Static methods

        public static void UnGroup()
        {
            var target = UIHelper.Selection.Single;
            // Expects a document to be open, because CurrentDocument is used here without a check.
            ServiceLocator.Locator.Current.GetInstance<Cognex.Designer.IDE.Documents.IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(new GroupingCommand(new[] { target }, false));
            // The selection is cleared only when the target was a Group; any other element stays
            // selected.
            if (target is Group)
                UIHelper.Selection.ClearSelection();
        }

        #endregion
    }
}

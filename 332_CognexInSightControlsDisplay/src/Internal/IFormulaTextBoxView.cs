/*
 * Describes a text box for editing formulas. It covers text and RTF access, selection and focus,
 * and a function list that can be shown, hidden, filled and pointed at an index. Fire methods
 * raise notices for a property sheet request, changed results, and accepted or cancelled edits.
 */
using Cognex.InSight.Controls.Internal;

using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal interface IFormulaTextBoxView
    {
        bool Enabled
        {
            get; set;
        }

        string Text
        {
            get; set;
        }

        string Rtf
        {
            get; set;
        }

        void Select(int start, int length);

        bool Focus();

        /// <summary>
        /// FirePropertySheet carries the cell location, the SolmetorFunction and the text from
        /// before the edit.
        /// </summary>
        void FirePropertySheet(SolmetorCellLocation cellLocation, SolmetorFunction function, string previousText);

        void FireResultsChanged();

        void FireChangesAccepted();

        void FireChangesCancelled();

        /// <summary>
        /// TransferFocus takes a forward flag for the direction.
        /// </summary>
        void TransferFocus(bool forward);

        void ShowFunctionList();

        void HideFunctionList();

        void SetFunctionList(SolmetorFunction[] functions);

        void SetSelectedFunction(int index);

        string Help
        {
            set;
        }

        SolmetorDialogResult ShowMessageBox(string text, string caption, SolmetorMessageBoxButtons buttons);
    }
}

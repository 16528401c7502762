namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    using System.Windows.Forms;
    using Cognex.InSight.Controls.Internal;

    /// <summary>
    /// The font editing dialog.
    /// </summary>
    public interface IOcrMaxFontView
    {
        // Updates the tree control.
        void UpdateFontTree(IOcrMaxFontNode node, IOcrMaxFontNode selectedNode);

        // Selects a node in the tree control.
        void SelectFontTreeNode(IOcrMaxFontNode node);

        // Ensures all nodes in the tree control are visible.
        void ExpandFontTree();

        // Updates the list view to show a the nodes in the specified hierarchy.
        void UpdateFontList(IOcrMaxFontNode node);

        // Shows a character graphically.
        void ShowCharacter(IOcrMaxFontCharacterNode character);

        /// <summary>
        /// Enables renaming of the selected tree or list item.
        /// </summary>
        bool RenameEnabled { set; }

        // Activates the on-screen editor for the name of the currently selected character (or folder).
        void BeginEditTreeLabel();

        // Activates the on-screen editor for the name in the currently selected list view item.
        void BeginEditListLabel();

        bool DeleteEnabled { set; }

        bool ImportEnabled { set; }

        bool ExportEnabled { set; }

        bool TrainingStringEnabled { set; }

        string TrainingStringText { set; }

        bool TrainAllEnabled { set; }

        bool TrainNewEnabled { set; }

        bool TrainSelectedEnabled { set; }

        /// <summary>
        /// Shows the training mode that the controller has chosen.
        /// </summary>
        FontController.TrainingMode TrainMode { set; }

        /// <summary>
        /// Shows the form modally and returns its result.
        /// </summary>
        DialogResult ShowDialog(Form dlg);

        /// <summary>
        /// Returns the user's choice from the message box.
        /// </summary>
        SolmetorDialogResult ShowMessage(string title, string message, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icons);
    }
}

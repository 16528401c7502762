/*
 * Declares the view that an OCV font trainer drives. It holds enable flags and training options,
 * the font name and polarity, the segment string and segment graphics, and the selected model-tree
 * node. It also carries a confusion matrix with its threshold, warning count and a selected pair
 * of characters. Editing graphics, entering text, editing an image and showing message boxes each
 * take a handler that receives the dialog result, instead of returning one.
 */
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.UserInterface;
using Cognex.InSight.Internal;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
    internal interface ITelvarenOcvFontTrainView
    {
        bool UseSpeedScoring { get; set; }
        bool TrainAllCharacters { get; set; }
        bool ShowConfusionMatrix { get; set; }
        bool PolaritySelectionEnabled { get; set; }
        bool DeleteAllEnabled { get; set; }
        bool DeleteCharacterEnabled { get; set; }
        bool RelabelEnabled { get; set; }
        bool EnableCheckboxEnabled { get; set; }
        bool EnableCheckboxChecked { get; set; }
        bool SegmentAdjustmentsEnabled { get; set; }
        bool AddToFontEnabled { get; set; }
        bool SegmentEnabled { get; set; }
        bool SwitchEditorsEnabled { get; set; }
        bool RebuildModelEnabled { get; set; }
        bool EditViewCharacterOrInstance { get; set; }
        string FontName { get; set; }
        string SegmentString { get; set; }
        int ConfusionThreshold { get; set; }
        ITelvarenServiceProvider Services { get; }
        /// <summary>
        /// Chooses which editor the view shows, one of Training, Image, FontEdit or
        /// DifferenceTable.
        /// </summary>
        TelvarenOcvFontEditorType FontEditor { get; set; }
        TelvarenOcvNode SelectedOcvNode { get; set; }
        OcvFontPolarity FontPolarity { get; set; }
        /// <summary>
        /// Together with SecondSelectedConfusionCharacter, this holds the pair of characters
        /// currently picked from the confusion matrix.
        /// </summary>
        SolmetorOcvFontTrainer.Character FirstSelectedConfusionCharacter { get; set; }
        SolmetorOcvFontTrainer.Character SecondSelectedConfusionCharacter { get; set; }
        string SelectedConfusionCellsHeader { get; set; }
        int ConfusionWarningCount { get; set; }
        ITelvarenGraphic[] SegmentGraphics { get; set; }
        void SetModelTree(TelvarenOcvNode root);
        void SetConfusionMatrix(TelvarenOcvGridTable grid);
        /// <summary>
        /// The completion handler receives the dialog result and the indices of the graphics
        /// selected when the editor closed.
        /// </summary>
        void EditGraphics(ITelvarenGraphic[] graphics, TelvarenOcvGraphicsEditCompleteEventHandler editGraphicsComplete);
        void ShowMessageBox(string message, string query, MessageBoxButtons buttons, TelvarenScreenClosedHandler onMessageBoxComplete);
        void ShowTextEntry(string text, string prompt, int maxLength, TelvarenOcvTextEditCompletedHandler onEntryComplete);
        /// <summary>
        /// imageIsReadonly travels with the buffer, and the handler receives the dialog result
        /// together with the edit's event arguments.
        /// </summary>
        void EditImage(ISolmetorImageBuffer buffer, bool imageIsReadonly, TelvarenOcvImageEditCompleteEventHandler onImageEditComplete);
        void DoClose(TelvarenDialogResult result);
    }
}

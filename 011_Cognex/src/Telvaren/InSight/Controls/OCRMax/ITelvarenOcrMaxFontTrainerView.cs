/*
 * Declares the view that an OCRMax font trainer drives. It holds enable flags for deleting,
 * relabelling, training, mode selection, text editing and auto-tune, along with the training text.
 * The trainer can also push an OCR region view and a model tree into it. Message-box and
 * text-entry dialogs report back through callbacks rather than return values.
 */
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.InSight.Controls.OCV;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;

namespace Cognex.Telvaren.InSight.Controls.OCRMax
{
    /// <summary>
    /// View interface
    /// </summary>
    internal interface ITelvarenOcrMaxFontTrainerView
    {
        bool DeleteCharacterEnabled { get; set; }

        bool RelabelEnabled { get; set; }

        ITelvarenServiceProvider Services { get; }

        /// <summary>
        /// Write-only: the view receives the region to display but offers no getter for it.
        /// </summary>
        ITelvarenView OcrRegion { set; }

        string TrainingText { get; set; }

        bool TrainingTextEditingEnabled { get; set; }

        bool TrainingEnabled { get; set; }

        bool TrainingModeSelectionEnabled { get; set; }

        void SetModelTree(TelvarenOcvNode root);

        bool AutoTuneEnabled { get; set; }

        void ShowMessageBox(string message, string query, MessageBoxButtons buttons, TelvarenScreenClosedHandler onMessageBoxComplete);

        /// <summary>
        /// The validator and image travel with the entry request, and onEntryComplete receives the
        /// dialog result and new text.
        /// </summary>
        void ShowTextEntry(string text, string prompt, int maxLength, TelvarenOcrMaxTextEditCompletedHandler onEntryComplete, EditableStringValidator validator, ITelvarenImage image);
    }
}

/*
 * Base for menu actions that belong to the sequence editor. IsVisible follows whether the current
 * document is a SequenceEditor. CanExecute also requires the Program development mode. The
 * constructor subscribes to document changes, so each switch of document refreshes visibility.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using System;

namespace Cognex.Designer.Sequences.IDE.Internal.Actions
{
    internal abstract class SequenceAction : MenuActionBase
    {
        readonly IDevEnvModeProvider modeProvider;
        readonly IDocumentManager documentManager;
        protected SequenceAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
        {
            this.modeProvider = modeProvider;
            this.documentManager = documentManager;
            this.documentManager.CurrentDocumentChanged += this.OnCurrentDocumentChanged;
            // Runs the check once at construction so visibility already matches whatever document
            // is open, before any change event fires.
            this.OnCurrentDocumentChanged(this, new EventArgs());
        }

        protected override bool CanExecute(object obj)
        {
            return this.modeProvider.Mode == DevEnvMode.Program && this.documentManager.CurrentDocument is SequenceEditor;
        }
               
        private void OnCurrentDocumentChanged(object sender, EventArgs e)
        {
            this.OnDocumentTypeChanged();
        }
      
        private void OnDocumentTypeChanged()
        {
                this.IsVisible = this.documentManager.CurrentDocument is SequenceEditor;
        }


    }
}

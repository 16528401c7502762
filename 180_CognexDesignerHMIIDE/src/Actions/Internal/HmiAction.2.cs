using System;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.HMI.IDE.Actions.Internal
{
  internal abstract partial class HmiAction : MenuActionBase
  {
    private readonly IDocumentManager _documentManager;
    private readonly IDevEnvModeProvider _modeProvider;

    /// <summary>
    /// Enabled only in Program mode and only while the current document is a UIEditor page.
    /// </summary>
    protected override bool CanExecute(object obj) => 
      this._modeProvider.Mode == DevEnvMode.Program && this._documentManager.CurrentDocument is UIEditor ;

    /// <summary>
    /// Visibility follows the document type alone, so an action can be visible but disabled outside
    /// Program mode.
    /// </summary>
    private void OnOpenedDocumentsChanged(object sender, EventArgs e) => 
      this.IsVisible = this._documentManager.CurrentDocument is UIEditor ;
  }
}

/*
 * Exports the Edit menu item that replaces tags, bound to Ctrl+R. It adds a selection requirement
 * on top of HmiAction's Program-mode and UIEditor check, then forwards to Edit.ReplaceTags.
 */
using System;
using System.Windows;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using System.Composition;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit
{
  [Export(typeof (IMenuAction))]
  internal partial class ReplaceTagsAction : HmiAction
  {
    [ImportingConstructor]
    public ReplaceTagsAction([Import] IDevEnvModeProvider modeProvider, [Import] IDocumentManager documentManager)
      : base(modeProvider, documentManager)
    {
      base.DisplayName = Cognex.Designer.HMI.IDE.Properties.Resources.ReplaceTa_gs;
      base.ToolTip = Cognex.Designer.HMI.IDE.Properties.Resources.ReplaceTags;
      base.Path = "Edit";
      base.Position = 4.1;
      base.Image = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.HMI;component/Resources/Images/Tag/Tag_16.png", UriKind.Relative));
      base.KeyGesture = new System.Windows.Input.KeyGesture(System.Windows.Input.Key.R, System.Windows.Input.ModifierKeys.Control);
    }
    /// <summary>
    /// Returns false when nothing is selected, meaning the multiple selection is empty and there is
    /// no single selection. For example, one element held only as the single selection, with an
    /// empty multiple array, still goes on to the base check.
    /// </summary>
    protected override bool CanExecute(object obj)
    {
      if (UIHelper.Selection.Multiple.Length == 0)
      {
        if (UIHelper.Selection.Single == null)
        {
          return false;
        }
      }

      return base.CanExecute(obj);
    }

    protected override void OnExecute(object obj) => Cognex.Designer.HMI.IDE.Actions.Edit.ReplaceTags();
  }
}

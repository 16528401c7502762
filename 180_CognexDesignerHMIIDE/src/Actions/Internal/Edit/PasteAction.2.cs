using System.Windows;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.MainMenu;
using System.Composition;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit
{
  [Export(typeof (IMenuAction))]
  internal partial class PasteAction : HmiAction
  {
    /// <summary>
    /// A null point is passed in place of a paste position.
    /// </summary>
    protected override void OnExecute(object obj) => Cognex.Designer.HMI.IDE.Actions.Edit.Paste((Point?)null);
  }
}

/*
 * Adds a new-page entry to an explorer context menu, labelled by the resource key _NewPage, at
 * order 1 within the 1New category.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Explorer;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using System;
using System.Composition;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.HMI.IDE.Explorer.ContextMenu
{
  using Resources = Cognex.Designer.HMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
  [ExportContextMenuEntry(typeof (Resources), "_NewPage", null, OrderSet = 1.0, CategorySet = "1New")]
  public class NewPageMenuItem : CategoryNodeNewMenuItem
  {
    [ImportingConstructor]
    public NewPageMenuItem(IDevEnvModeProvider modeProvider)
      : base(modeProvider)
    {
    }

    /// <summary>
    /// Names the page category node as the category this entry belongs to.
    /// </summary>
    protected override Type GetCategoryTypeNode() => typeof (PageServiceCategoryNode);
  }
}

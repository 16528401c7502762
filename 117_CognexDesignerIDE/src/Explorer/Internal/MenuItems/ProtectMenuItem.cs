/*
 * Offers a context menu entry that password-protects the subjects of the selected explorer nodes
 * that implement IProtectable. Visibility, enabling and execution each recompute the protectable
 * subjects from the current selection. Execute builds a prompt from those subjects, shows a modal
 * protection window, and only on confirmation applies the entered password to every collected
 * subject.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
  [ExportContextMenuEntry(typeof(Resources), "_Protect", null, OrderSet = 1, CategorySet = "3Standard", IconSet = "pack://application:,,,/Cognex.Designer.IDE;component/Images/protect_16.png")]
  [Shared]
	internal class ProtectMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
	{
    [ImportingConstructor]
    public ProtectMenuItem(IDevEnvModeProvider modeProvider)
      : base(modeProvider)
    {
    }

    public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
    {
      return null;

    }

    public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
    {
      return null;
    }

    public bool IsVisible(IBaseNode[] selectedNodes)
    {
      if (!selectedNodes.Any()) return false;
      var selProtectables = selectedNodes.Select(n => n.Subject).OfType<IProtectable>().ToArray();
      // Shown only if at least one selected subject is protectable and none is already protected;
      // e.g. two unprotected protectables give true, but one protected among them hides the entry.
      return selProtectables.Any() && !selProtectables.Any(p => p.IsProtected);
    }

    public override bool IsEnabled(IBaseNode[] selectedNodes)
    {
      if (this.ModeProvider.Mode != DevEnvMode.Design) return false;
      // SubjectNodeWrapper nodes are skipped by the All check, but at least one other node is
      // required, so a selection of only wrappers stays disabled; every other node must have a
      // protectable subject that can be protected and is not yet protected.
      return selectedNodes.Any(n=>!(n is SubjectNodeWrapper)) && selectedNodes.All(n => n is SubjectNodeWrapper || (n.Subject is IProtectable p && p.CanBeProtected && !p.IsProtected));
    }

    public void Execute(IBaseNode[] selectedNodes)
    {
      List<IProtectable> protectables = selectedNodes.Select(n => n.Subject).OfType<IProtectable>().ToList();
      string title;

      // The dialog title is the item name for one subject, a shared resource text for several, and
      // no dialog is shown when none is protectable.
      if (protectables.Count > 1)
      {
        title = Resources.MultipleItems;
      }
      else if (protectables.Count == 0)
      {
        return;
      }
      else
      {
        title = protectables.First().Name;
      }

      var window = new EnableProtectionWindow((string)Resources.ProtectComponent + (string)title + (string)Resources.ToPreventAccidentChangesOfProject);
      var result = WindowManager.ShowCenteredDialog(window);

      // A null or false dialog result leaves every subject unprotected; only an explicit true
      // applies the password.
      if (result.HasValue && result.Value)
      {
        foreach (var p in protectables)
          p.Protect(window.Password);
      }
    }
	}
}

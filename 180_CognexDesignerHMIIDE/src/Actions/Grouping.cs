/*
 * Groups two or more selected HMI elements, or ungroups a single selected Group, by clearing the
 * selection and appending a GroupingCommand to the current document's queue, with true to group
 * and false to ungroup. Grouping unlocks every member first. The private constructor stops
 * instances, so only the static methods are used.
 */
using Cognex.Designer.Core;
using Cognex.Designer.HMI.IDE;
using Cognex.Designer.HMI.IDE.Commands;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.ServiceLocator;

namespace Cognex.Designer.HMI.IDE.Actions
{
  internal sealed class Grouping
  {
    private Grouping()
    {
    }

    public static void Group()
    {
      IElement[] multiple = (IElement[]) UIHelper.Selection.Multiple;
      if (multiple == null || multiple.Length < 2)
        return;
      UIHelper.Selection.ClearSelection();
      // Each member is unlocked before the grouping command runs.
      for (int index = 0; index < multiple.Length; ++index)
        multiple[index].IsLocked = false;
      Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand((ICommand) new GroupingCommand(multiple, true));
    }

    public static void UnGroup()
    {
      IElement single = UIHelper.Selection.Single;
      if (!(single is Cognex.Designer.HMI.Controls.Internal.Group))
        return;
      UIHelper.Selection.ClearSelection();
      Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand((ICommand) new GroupingCommand(new IElement[1]
      {
        single
      }, false));
    }
  }
}

/*
 * Static helpers that reorder the selected elements in depth. Each takes the multiple selection
 * and stops if it is null or empty. Otherwise it appends a SetZOrderCommand to the current
 * document's command queue, with true for front and false for back.
 */
using System.Windows;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.IDE.Commands;
using Cognex.ServiceLocator;

namespace Cognex.Designer.HMI.IDE.Actions
{
  internal sealed class Layering
  {
    private Layering()
    {
    }

    public static void BringToFront()
    {
      IElement[] objs = UIHelper.Selection.Multiple;
      if (objs == null)
        return;

      if (objs.Length < 1)
      {
        return;
      }

      // The document manager is fetched from the service locator on each call rather than
      // injected.
      IDocumentManager documentManager = Locator.Current.GetInstance<IDocumentManager>();
      documentManager.CurrentDocument.Queue.AppendNewCommand((Cognex.Designer.IDE.Internal.Commands.ICommand) new SetZOrderCommand(objs, true));
    }

    public static void SendToBack()
    {
      IElement[] objs = UIHelper.Selection.Multiple;
      if (objs == null || objs.Length < 1)
        return;

      Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand((Cognex.Designer.IDE.Internal.Commands.ICommand) new SetZOrderCommand(objs, false));
    }
  }
}

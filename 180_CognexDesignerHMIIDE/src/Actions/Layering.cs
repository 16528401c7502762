/*
 * Static helpers that change the stacking order of the selected elements. Each appends a
 * SetZOrderCommand to the current DocumentEditor's command queue: true brings the elements to the
 * front, false sends them to the back.
 */
using Cognex.Designer.HMI.IDE.Commands;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.ServiceLocator;

namespace Cognex.Designer.HMI.IDE.Actions;

internal sealed class Layering
{
	private Layering()
	{
	}

	public static void BringToFront()
	{
		IElement[] all = UIHelper.Selection.Multiple;
		// A null or empty selection does nothing. Otherwise the current document must be a
		// DocumentEditor, or the cast throws InvalidCastException.
		if (all != null && all.Length >= 1)
		{
			((DocumentEditor)Locator.Current.GetInstance<IDocumentManager>().CurrentDocument).Queue.AppendNewCommand(new SetZOrderCommand(all, val: true));
		}
	}

	public static void SendToBack()
	{
		IElement[] all = UIHelper.Selection.Multiple;
		if (all != null && all.Length >= 1)
		{
			((DocumentEditor)Locator.Current.GetInstance<IDocumentManager>().CurrentDocument).Queue.AppendNewCommand(new SetZOrderCommand(all, val: false));
		}
	}
}

/*
 * Adds an Edit menu item with Ctrl+R that calls Actions.Edit.ReplaceTags. Before HmiAction's mode
 * and editor check runs, it also requires at least one selected element.
 */
using System;
using System.Composition;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit;

[Export(typeof(IMenuAction))]
internal class ReplaceTagsAction : HmiAction
{
	[ImportingConstructor]
	public ReplaceTagsAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
		: base(modeProvider, documentManager)
	{
		base.DisplayName = Resources.ReplaceTa_gs;
		base.ToolTip = Resources.ReplaceTags;
		base.Path = "Edit";
		base.Position = 4.1;
		base.Image = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.HMI;component/Resources/Images/Tag/Tag_16.png", UriKind.Relative));
		base.KeyGesture = new KeyGesture(Key.R, ModifierKeys.Control);
		base.ActionType = ActionType.MenuItem;
	}

	/// <summary>
	/// A non-empty Multiple selection goes straight to the base check. With Multiple empty, a null
	/// Single selection returns false in every mode. For example, nothing selected gives false,
	/// while one element held as Single gives the base result.
	/// </summary>
	protected override bool CanExecute(object obj)
	{
		if (UIHelper.Selection.Multiple.Length == 0)
		{
			if (UIHelper.Selection.Single == null)
			{
				return false;
			}
			return base.CanExecute(obj);
		}
		return base.CanExecute(obj);
	}

	protected override void OnExecute(object obj)
	{
		Actions.Edit.ReplaceTags();
	}
}

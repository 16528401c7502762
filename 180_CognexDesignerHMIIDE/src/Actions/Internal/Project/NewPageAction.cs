/*
 * Adds a Project/Screens menu item, wired in through its MEF export, that calls
 * Actions.Edit.NewPage. Unlike HmiAction items, it does not depend on the current document, and it
 * is enabled only in Dev mode.
 */
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Project;

[Export(typeof(IMenuAction))]
internal class NewPageAction : MenuActionBase
{
	private readonly IDevEnvModeProvider m_modeProvider;

	[ImportingConstructor]
	public NewPageAction(IDevEnvModeProvider modeProvider)
	{
		m_modeProvider = modeProvider;
		DisplayName = Resources.NewPage;
		ActionType = ActionType.MenuItem;
		// This GetImage overload takes a path string and a size, where the Edit actions pass a
		// relative Uri.
		Image = AssemblyResourceLoader.GetImage("/Cognex.Designer.HMI;component/Resources/Images/newpage_16.png", 16);
		Position = 0.0;
		Path = "Project/Screens";
	}

	protected override bool CanExecute(object obj)
	{
		return m_modeProvider.Mode == DevEnvMode.Dev;
	}

	protected override void OnExecute(object obj)
	{
		Actions.Edit.NewPage("");
	}
}

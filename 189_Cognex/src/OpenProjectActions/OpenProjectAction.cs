/*
 * Provides a shared, exported Open menu command that shows the project open dialog. The
 * constructor sets its label, path, tooltip, Ctrl+O shortcut and icon, and the command is enabled
 * only in design mode.
 */
using System;
using System.Composition;
using System.Windows.Input;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection;
using Du6LWdhqhUwYDACWFJ;
using Resources = Cognex.Designer.Properties.Resources;

namespace OpenProjectActions
{
	using StringLookup = Du6LWdhqhUwYDACWFJ.StringLookup; // a global namespace StringLookup (the obfuscator stand-in) hides the class otherwise
	[Export(typeof(IMenuAction))]
	[Shared]
	internal class OpenProjectAction : MenuActionBase
	{
		private readonly IDevEnvModeProvider m_Mode;

		private readonly IProjectDialogService m_ProjectDialogService;

		[ImportingConstructor]
		public OpenProjectAction(IDevEnvModeProvider modeProvider, IProjectDialogService projectDialogService)
		{
			this.m_Mode = modeProvider;
			this.m_ProjectDialogService = projectDialogService;
			base.DisplayName = Resources._Open;
			base.Path = StringLookup.sAfv0YIfe(1178);
			base.ToolTip = Resources.OpenProject;
			base.KeyGesture = new KeyGesture(Key.O, ModifierKeys.Control);
			base.ActionType = ActionType.All;
			base.Image = AssemblyResourceLoader.GetImage(new Uri(StringLookup.sAfv0YIfe(1214)));
			// 0.2 is set just above the 0.1 that the New project action uses.
			base.Position = 0.2;
		}

		protected override bool CanExecute(object o)
		{
			// The mode is read on every call rather than stored, so whether the command is enabled
			// follows mode changes.
			return this.m_Mode.Mode == DevEnvMode.Design;
		}

		protected override void OnExecute(object o)
		{
			this.m_ProjectDialogService.Open();
		}
	}
}

using System;
using System.Composition;
using System.Windows.Input;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection;
using Du6LWdhqhUwYDACWFJ;
using Resources = Cognex.Designer.Properties.Resources;

namespace NewProjectMenu
{
	using StringLookup = Du6LWdhqhUwYDACWFJ.StringLookup; // a global namespace StringLookup (the obfuscator stand-in) hides the class otherwise
	[Export(typeof(IMenuAction))]
	[Shared]
	internal class NewProjectAction : MenuActionBase
	{
		private readonly IDevEnvModeProvider m_Mode;

		private readonly IProjectDialogService m_ProjectDialogService;

		[ImportingConstructor]
		public NewProjectAction(IDevEnvModeProvider modeProvider, IProjectDialogService projectDialogService)
		{
			this.m_Mode = modeProvider;
			this.m_ProjectDialogService = projectDialogService;
			base.DisplayName = Resources._New;
			base.Path = StringLookup.sAfv0YIfe(982);
			base.ToolTip = Resources.NewProject;
			base.KeyGesture = new KeyGesture(Key.N, ModifierKeys.Control);
			base.ActionType = ActionType.All;
			base.Image = AssemblyResourceLoader.GetImage(new Uri(StringLookup.sAfv0YIfe(1016)));
			base.Position = 0.1;
		}

		protected override bool CanExecute(object o)
		{
			return this.m_Mode.Mode == DevEnvMode.Design;
		}

		protected override void OnExecute(object o)
		{
			this.m_ProjectDialogService.New();
		}
	}
}

/*
 * Supplies a Save As menu action. The constructor stores the mode provider and the dialog service,
 * then sets the display text, path, tooltip, Ctrl+Shift+S shortcut, category, icon and position,
 * with the text taken from resource lookups. The action is enabled only in the CoreDesigned mode,
 * and running it hands the work to the dialog service's SaveAs.
 */
namespace ProjectMenu
{
	using System;
	using Cognex.Designer.Editor.Modes;
	using Cognex.Designer.IDE.Internal;
	using Cognex.Designer.IDE.MainMenu;
	using Cognex.Designer.Properties;
	using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection;
	using System.Composition;
	using System.Runtime.CompilerServices;
	using System.Windows.Input;
	using System.Windows.Media;
	[Export(typeof(IMenuAction))]
	internal class SaveAsMenuAction : MenuActionBase
	{
		private readonly IDevEnvModeProvider devEnvModeProvider;

		private readonly IProjectDialogService projectDialogService;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ImportingConstructor]
		public SaveAsMenuAction(IDevEnvModeProvider modeProvider, IProjectDialogService dialogService)
		{
			devEnvModeProvider = modeProvider;
			projectDialogService = dialogService;
			DisplayName = Resources.GhAC5cfhD();
			// The lookup returns an object that is cast to string, so a non-string result throws
			// InvalidCastException.
			Path = (string)GetLocalizedString(1258);
			ToolTip = Resources.n3jZsUVkX();
			KeyGesture = new KeyGesture(Key.S, ModifierKeys.Control | ModifierKeys.Shift);
			ActionType = ActionType.ProjectSettings;
			// The looked-up string must be a valid URI, or the Uri constructor throws before the
			// loader is reached.
			Image = (ImageSource)AssemblyResourceLoader.GetImage(new Uri((string)GetLocalizedString(1286)));
			Position = 1.2;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override bool CanExecute(object parameter)
		{
			// The mode is read on every call and nothing is cached, so the result follows the
			// current mode.
			return devEnvModeProvider.Mode == DevEnvMode.CoreDesigned;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnExecute(object parameter)
		{
			projectDialogService.SaveAs();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetLocalizedString(int id)
		{
			// The id is passed through unchanged, and the untyped result is cast by each caller.
			return acxlByb53jsUVkXjFn.RO5kyvslQhA5cfhDYX.GLEccaXl5V(id);
		}
	}
}

/*
 * Provides the F5 Run/Stop menu item that toggles the IDE between edit and test mode through the
 * test mode controller. CanExecute and OnExecute both branch on the provider's current mode. A
 * ModeChanged handler swaps the label, tooltip and icon so that the item always offers the
 * opposite action.
 */
using System;
using Cognex.Designer.Editor.Modes;
using System.Windows.Input;
using System.Composition;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.InSight.IDE;

namespace Cognex.Designer.VisionPro.IDE.Internal.TestMode
{
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	[Export(typeof(IMenuAction))]
	internal class TestModeMenuAction : MenuActionBase
	{
		private static readonly ILogger mLog = LogManager.GetLogger<TestModeMenuAction>();

		private readonly IDocumentManager mDocumentManager;
		private readonly IDevEnvModeProvider mModeProvider;
		private readonly ITestModeController mTestModeController;

		[ImportingConstructor]
		public TestModeMenuAction(IDevEnvModeProvider modeProvider, ITestModeController testModeController, IDocumentManager documentManager)
		{
			ActionType = ActionType.MenuItem;
			Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/IDE/Resources/runmode_16.png"), 16);
			KeyGesture = new KeyGesture(Key.F5);

			mDocumentManager = documentManager;

			// Common properties
			DisplayName = Resources.Run;
			ToolTip = Resources.Run;
			// Places the item under this menu path, ordered by Position among its siblings.
			Path = "IDE.PipelineMenu.ToggleSequences";
			Position = 2.1;

			mModeProvider = modeProvider;
			// The handler reacts to every mode change, including changes not started by this item.
			mModeProvider.ModeChanged += mModeProvider_ModeChanged;

			mTestModeController = testModeController;
		}

		protected override bool CanExecute(object obj)
		{
			switch (mModeProvider.Mode)
			{
				case DevEnvMode.Edit:
					// In edit mode, running is allowed only when RunModeChecker approves the
					// documents held by the document manager.
					return RunModeChecker.CheckIfRunModeIsAllowed(mDocumentManager);
				case DevEnvMode.Test:
					return true;
			}
			// Any mode other than Edit or Test disables the item.
			return false;
		}

		protected override void OnExecute(object obj)
		{
			if (mModeProvider.Mode == DevEnvMode.Edit)
			{
				mTestModeController.StartTestMode();
			}
			else if (mModeProvider.Mode == DevEnvMode.Test)
			{
				mTestModeController.StopTestMode(false);
			}
			else
			{
				// Reached only in a mode that CanExecute reports as not executable.
				mLog.Warn("Test mode changed to device.");
			}
		}

		private void mModeProvider_ModeChanged(object sender, DevEnvModeChangedEventArgs e)
		{
			// In test mode the item turns into Stop. The else branch restores Run for edit mode
			// and for any other mode.
			if (e.Mode == DevEnvMode.Test)
			{
				DisplayName = Resources.Stop;
				ToolTip = Resources.Stop;

				Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/IDE/Resources/stoprunmode_16.png"), 16);
			}
			else
			{
				DisplayName = Resources.Run;
				ToolTip = Resources.Run;

				Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/IDE/Resources/runmode_16.png"), 16);
			}
		}
	}
}

/*
 * Provides a main-menu action that toggles test mode: in Run mode it starts test mode, in Test
 * mode it stops test mode, and in any other mode it is disabled. It subscribes to mode changes
 * when it is constructed, so its label, tooltip and icon switch between Run and Stop as the mode
 * changes.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Diagnostics.Logging;

using System;
using System.Composition;

namespace Cognex.Designer.VisionPro.IDE.Internal.TestMode
{
    /// <summary>
    /// Test mode action provider.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class TestModeMenuAction : MenuActionBase
    {
        private static readonly ILogger _logger = LogManager.GetLogger<TestModeMenuAction>();

        private readonly IDocumentManager _documentManager;

        private readonly IDevEnvModeProvider _devEnvModeProvider;

        private readonly ITestModeController _testModeController;

        /// <summary>
        /// Default constructor
        /// </summary>
        [ImportingConstructor]
        public TestModeMenuAction(IDocumentManager documentManager, IDevEnvModeProvider devEnvModeProvider, ITestModeController testModeController)
        {
            _documentManager = documentManager;
            _devEnvModeProvider = devEnvModeProvider;
            _testModeController = testModeController;
            // After this subscription the label and icon follow every later mode change. The
            // constructor sets only the test icon, so the label and tooltip stay unset until the
            // first change arrives.
            _devEnvModeProvider.ModeChanged += OnDevEnvModeChanged;
            Image = AssemblyResourceLoader.GetImage(new Uri(Constants.TestPath), 16);
            Position = 1;
        }

        /// <inheritdoc />
        protected override bool CanExecute(object obj)
        {
            var mode = _devEnvModeProvider.Mode;
            switch (mode)
            {
                case DevEnvMode.Run:
                    // In Run mode the action is enabled only if RunModeChecker allows it for the
                    // document manager; any mode other than Run or Test falls through to false.
                    return RunModeChecker.CheckIfRunModeIsAllowed(_documentManager);
                case DevEnvMode.Test:
                    return true;
            }

            return false;
        }

        /// <inheritdoc />
        protected override void OnExecute(object obj)
        {
            if (_devEnvModeProvider.Mode == DevEnvMode.Run)
            {
                _testModeController.StartTestMode();
            }
            else if (_devEnvModeProvider.Mode == DevEnvMode.Test)
            {
                _testModeController.StopTestMode(false);
            }
            else
            {
                // Reached only when the mode is neither Run nor Test, a case that CanExecute
                // disables. The mode is read again here and may have changed since CanExecute ran.
                _logger.Warn("Test mode action should be enable only in Run and Test mode.");
            }
        }

        private void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs e)
        {
            // Test mode shows Stop, because executing the action then ends test mode; every other
            // mode shows Run.
            if (e.Mode == DevEnvMode.Test)
            {
                DisplayName = Resources.Stop;
                Image = Image = AssemblyResourceLoader.GetImage(new Uri(Constants.StopPath), 16);
                ToolTip = Resources.Stop;
            }
            else
            {
                DisplayName = Resources.Run;
                Image = AssemblyResourceLoader.GetImage(new Uri(Constants.TestPath), 16);
                ToolTip = Resources.Run;
            }
        }
    }
}

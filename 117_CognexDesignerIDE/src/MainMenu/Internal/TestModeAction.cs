using Cognex.Designer.IDE.Internal.Actions;
using System;

namespace Cognex.Designer.IDE.MainMenu.Internal
{
    /// <summary>
    /// User action designed for test mode. Properties for class users
    /// define what the action does. Action subscribes for Test mode changes in SetupProject 
    /// and updates the visibility.
    /// </summary>
    internal class TestModeAction : UserActionBase
    {
        /// <summary>
        /// For which test mode state type of action is visible. They can be combined using binary |
        /// </summary>
        [Flags]
        internal enum TestModeVisibility
        {
            TestModeActive = 1,
            TestModeInactive = 2
        }


        readonly TestModeVisibility testModeVisibility;
        readonly Action testModeAction;

        protected override void ExecuteAction()
        {
            testModeAction();
        }

        /// <summary>
        /// Test mode change event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void SetupProject_TestModeActivated(object sender, EventArgs e)
        {
            UpdateVisibility();
        }

        /// <summary>
        /// Test mode change event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void SetupProject_TestModeDeactivated(object sender, EventArgs e)
        {
			UpdateVisibility();
		}

        /// <summary>
        /// Recomputes visibility from the current test mode flag rather than from which event
        /// fired, so both handlers share it and a missed event is corrected on the next one.
        /// </summary>
        private void UpdateVisibility()
        {
            if (Cognex.Designer.IDE.Internal.Actions.Project.TestModeActive)
            {
                // Example: with TestModeActive | TestModeInactive (3), 3 & 1 is 1, so the action
                // is shown while test mode is active.
                IsVisible = (testModeVisibility & TestModeVisibility.TestModeActive) != 0;
            }
            else
            {
                // With only TestModeActive (1), 1 & 2 is 0, so the action is hidden once test mode
                // ends.
                IsVisible = (testModeVisibility & TestModeVisibility.TestModeInactive) != 0;
            }
        }

        
    }
}

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.VisionPro.IDE.Properties;
using System.Composition;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Tools
{
    // The namespace Cognex.Designer.Resources would take the name Resources before the file's usings.
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;
    /// <summary>
    /// Provides the performance parent action
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class PerformanceMenuAction : MenuActionBase
    {
        private readonly IDevEnvModeProvider modeProvider;

        /// <summary>
        /// Creates a new PerformanceMenuAction
        /// </summary>
        /// <param name="modeProvider"></param>
        [ImportingConstructor]
        public PerformanceMenuAction(IDevEnvModeProvider modeProvider)
        {
            this.modeProvider = modeProvider;

            DisplayName = Resources.Performance;
            // Actions with the Path "Main/Tools/Performance" nest under this entry.
            Path = "Main/Tools";
            ActionType = ActionType.MenuItem;
            Position = 1;
        }

        /// <inheritdoc/>
        protected override bool CanExecute(object obj)
        {
            // This matches its child entries, which are also only available in design mode.
            return modeProvider.Mode == DevEnvMode.Program;
        }

        /// <inheritdoc/>
        protected override void OnExecute(object obj)
        {
            // Choosing the parent does nothing itself. All the work is done by the child entries.
            return;
        }
    }
}

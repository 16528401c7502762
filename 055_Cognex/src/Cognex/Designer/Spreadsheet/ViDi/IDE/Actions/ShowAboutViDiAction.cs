/*
 * Help-menu entry, exported for MEF composition, that shows an about dialog for the control
 * supplied by the control provider. The constructor sets the menu text, help category, position
 * and path, and throws on null dependencies. When executed, it first checks the provider's
 * control. If that control is null, it shows a warning about the missing training license and
 * stops there. Otherwise it creates a new dialog bound to that control and shows it centered
 * through the window manager.
 */
using System;
using Cognex.InSight.Controls.Display;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;
using Cognex.Designer.IDE.MainMenu;
using System.Composition;
using Cognex.Designer.UI.Utils;
using ViDi2.Training.UI;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Actions
{
    using Resources = Cognex.Designer.Spreadsheet.ViDi.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Export(typeof(IMenuAction))]
    public class ShowAboutViDiAction : MenuActionBase
    {
        private readonly IViDiControlProvider _controlProvider;
        private readonly IWindowManager _windowManager;

        [ImportingConstructor]
        public ShowAboutViDiAction(IViDiControlProvider controlProvider, IWindowManager windowManager)
        {
            DisplayName = Resources.AboutViDi_MenuHeader;
            ActionType = ActionType.Help;
            Position = 9999.2;
            Path = "AboutViDi";
            _controlProvider = controlProvider ?? throw new ArgumentNullException(nameof(controlProvider));
            _windowManager = windowManager ?? throw new ArgumentNullException(nameof(windowManager));
        }

        protected override void OnExecute(object obj)
        {
            if (_controlProvider.ViDiControl == null)
            {
                PopupDialogs.WarnAndPromptForOkay(
                    Resources.InformationNotAvailableWithoutTrainingLicense,
                    Resources.NoViDiTrainingLicense,
                    false);
                return;
            }

            var about = new AboutDialog();
            about.DataContext = _controlProvider.ViDiControl;
            _windowManager.ShowCenteredDialog(about);
        }

        /// <summary>
        /// The command is always executable, because OnExecute itself handles the case where there
        /// is no control.
        /// </summary>
        protected override bool CanExecute(object obj) => true;

    }
}

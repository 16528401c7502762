/*
 * Menu item that opens the WebHMI test document. It reads its menu path and label from resources
 * and is enabled only while the IDE is in Program mode.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Exports.MenuItems
{
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Documents.Internal;
    using Cognex.Designer.IDE.MainMenu;
    using Properties;
    using System.Composition;

    /// <summary>
    /// Open WebHMI Menu Action
    /// </summary>
    [ExportAttribute(typeof(IMenuAction))]
    internal class OpenWebHMIMenuAction : MenuActionBase
    {
        private readonly IDevEnvModeProvider _modeProvider;

        private readonly ITestModeDocument _testDocument;

        [ImportingConstructorAttribute]
        public OpenWebHMIMenuAction(IDevEnvModeProvider modeProvider, ITestModeDocument testModeDocument)
        {
            this.Path = (string)Resources.OpenWebHMIMenuPathPosition;
            this.DisplayName = (string)Resources.WebHMI;
            this.ActionType = ActionType.MenuItem;
            this._modeProvider = modeProvider;
            this._testDocument = testModeDocument;
        }

        #region MenuActionBase overrides

        /// <summary>
        /// Determine if enable menu item
        /// </summary>
        /// <param name="obj">Object</param>
        /// <returns>Is Enable</returns>
        protected override bool CanExecute(object obj)
        {
            // Any other mode disables the item, so the test document can only be opened from
            // Program mode.
            return this._modeProvider.Mode == DevEnvMode.Program;
        }

        /// <summary>
        /// Open Web HMI Document
       /// </summary>
        /// <param name="obj">Menu Item TestMode Object </param>
        protected override void OnExecute(object obj)
        {
            // Repeated clicks are harmless. Open does nothing while a test host document is
            // already held, because the shared TestModeDocument keeps that instance until it is
            // closed.
            this._testDocument.Open();
        }

        #endregion MenuActionBase overrides
    }
}

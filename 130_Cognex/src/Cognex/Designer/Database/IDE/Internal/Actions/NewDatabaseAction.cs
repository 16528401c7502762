/*
 * Defines a main-menu command, exported through MEF as an IMenuAction, that adds a new database.
 * The constructor sets its label, menu path, icon and position, and whether it can run depends on
 * the injected mode provider.
 */
namespace Cognex.Designer.Database.IDE.Internal.Actions
{
    using Cognex.Designer.Database.IDE.Properties;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.MainMenu;
    using System.Composition;

    [Export(typeof(IMenuAction))]
    internal class NewDatabaseAction : MenuActionBase
    {
        /// <summary>
        /// Mode is read on every CanExecute call, so whether the command is enabled follows the
        /// current mode.
        /// </summary>
        private readonly IDevEnvModeProvider modeProvider;
        
        [ImportingConstructor]
        public NewDatabaseAction(IDevEnvModeProvider modeProvider)
        {
            this.modeProvider = modeProvider;
            this.DisplayName = Resources.NewDatabase;
            this.Path = "Filteredit";
            this.ActionType = ActionType.Normal;
            this.Image = AssemblyResourceLoader.GetImage(Resources.database_new_icon, 16);
            this.Position = 0.1;
        }

        protected override bool CanExecute(object obj)
        {
            // Enabled only while the environment is in edit mode; in every other mode the command
            // cannot run.
            return this.modeProvider.Mode == DevEnvMode.Edit;
        }

        protected override void OnExecute(object obj)
        {
            // All creation work goes to the static Database helper; the argument is ignored.
            Database.AddNewDataBase();
        }
    }
}

/*
 * Provides a menu action, exported through System.Composition as an IMenuAction, that adds a new
 * database and is enabled only in Edit mode. Static helpers cast an untyped action object to set
 * its display name or action type, and they report or return the static _instance field.
 */
using Cognex.Designer.Database;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.MainMenu;
using System.Composition;

namespace Cognex.Designer.Database.IDE.Internal.Actions
{
    [Export(typeof(IMenuAction))]
    class NewDatabaseAction:MenuActionBase
    {
        private readonly IDevEnvModeProvider _devEnvMode;

        private static NewDatabaseAction _instance;

        /// <summary>
        /// Every mode other than DevEnvMode.Edit disables the action.
        /// </summary>
        protected override bool CanExecute(object obj)
        {
            return _devEnvMode.Mode == DevEnvMode.Edit;
        }

        protected override void OnExecute(object obj)
             => Database.AddNewDataBase();

        internal static void InitializeRuntime()
        {
            rE4lpnT863QnijKQK5.hHEYokUTtehNq5ji0d.FDGoNDFz8cDHQ();
        }

        /// <summary>
        /// A non-NewDatabaseAction argument throws InvalidCastException and a null action throws
        /// NullReferenceException, while a null displayName passes the string cast unchanged.
        /// </summary>
        internal static void SetDisplayName(object action, object displayName)
        {
            ((NewDatabaseAction)action).DisplayName = (string)displayName;
        }

        internal static void SetActionType(object action, ActionType actionType)
        {
            ((NewDatabaseAction)action).ActionType = actionType;
        }

        internal static object ResolveValue(int token)
        {
            return dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(token);
        }

        internal static bool IsInstanceNull()
        {
            return _instance == null;
        }

        internal static NewDatabaseAction GetInstance()
        {
            return _instance;
        }
    }
}

/*
 * Context menu entry for an IDatabase node that hands the database to the change-path action.
 * Unlike the add entries, it takes an IDevEnvModeProvider from composition and passes it to its
 * base class, and it is placed in CategorySet "0Custom" at OrderSet 1.
 */
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Database.IDE.Internal.Actions;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Database.Services;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using System.Composition;

namespace Cognex.Designer.Database.IDE.Internal.Explorer.MenuItems
{
    using Resources = Cognex.Designer.Database.IDE.Properties.Resources;
    /// <summary>
    /// Menu item for "Change Path of Database...". Changes the
    /// path of the selected database's file.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources),
                            nameof(Resources._ChangePath),
                            OrderSet = 1,
                            CategorySet = "0Custom")]
    class DatabaseChangePathMenuItem : SingleSubjectMenuItem
    {
        /// <summary>
        /// ImportingConstructor makes the composition container choose this constructor and supply
        /// the mode provider, which goes straight to the base constructor.
        /// </summary>
        [ImportingConstructor]
        public DatabaseChangePathMenuItem(IDevEnvModeProvider modeProvider) : base (modeProvider)
        {
        }

        protected override void InternalExecuteDefault(object subject)
        {
            Actions.Database.ChangePath((IDatabase)subject);
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            // This adds no condition of its own, so whether the entry is enabled depends only on
            // the base class.
            return base.InternalGetIsEnabled(subject);
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is IDatabase;
        }
    }
}

/*
 * Plugs database support into the IDE explorer through MEF exports. A navigator accepts Query
 * components owned by a DatabaseManagerService, and context-menu entries check the selected
 * subject's type before handing it to a DatabaseCommands method. Visibility checks run on the same
 * subject that Execute later receives, which is why the execute methods can cast without testing
 * the type again. The single-subject items act on one subject, while the buffer item handles a
 * whole selection.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Database;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.Database.Services.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Search;
using System;
using System.Composition;
using System.Linq;
using Resources = Cognex.Designer.Database.IDE.Properties.Resources;

namespace DatabaseSearch
{
    [Export(typeof(INavigator))]
    internal class DatabaseNavigator : INavigator
    {
        /// <summary>
        /// A target qualifies only when it is a Query whose Parent is a DatabaseManagerService. Any
        /// other component, including null, yields false because the as-cast produces null.
        /// </summary>
        public bool CanList(IApplicationComponent target)
        {
            var query = target as Query;
            if (query == null)
                return false;

            var f = query.Parent;
            return f is DatabaseManagerService;
        }

        /// <summary>
        /// Applies the same test as CanList and ignores path, so every path is accepted for a
        /// qualifying query.
        /// </summary>
        public bool CanNavigate(IApplicationComponent target, string path)
        {
            var query = target as Query;
            if (query == null)
                return false;

            return query.Parent is DatabaseManagerService;
        }

        /// <summary>
        /// Returns exactly one entry, named after the component's handle, with an empty second
        /// argument and the database icon.
        /// </summary>
        public NavigationPath[] List(IApplicationComponent target) => new[] { new NavigationPath(target.Handle.Name, "", AssemblyResourceLoader.GetImage(new Uri("Resources/Database_16.png", UriKind.Relative))) };

        /// <summary>
        /// Precondition: target must be a Query, as CanNavigate checks, or the cast throws
        /// InvalidCastException; path and parameters do not affect the command.
        /// </summary>
        public void NavigateTo(IApplicationComponent target, string path, NavigationParameterDictionary parameters = null) => DatabaseCommands.DatabaseInstanceCommand((Query)target);
    }
}

namespace DatabaseContextMenus
{
    // Menu-items

    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._NewDatabaseConnection), null, CategorySet = "2New", OrderSet = 3)]
    internal class NewDatabaseMenuItem : SingleSubjectMenuItem
    {
        protected override bool InternalGetIsVisible(object subject) => subject is DatabaseManagerService;

        protected override void InternalExecuteDefault(object subject) => DatabaseCommands.AddNewDatabaseCommand();
    }
}

namespace TableContextMenus
{
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._NewTable), null, CategorySet = "1New", OrderSet = 2)]
    internal class NewTableMenuItem : SingleSubjectMenuItem
    {
        protected override bool InternalGetIsVisible(object subject) => subject is IDatabase;

        /// <summary>
        /// Enabled only when the base check passes and the database reports IsEditable; the cast
        /// holds because the item is visible only for IDatabase subjects.
        /// </summary>
        protected override bool InternalGetIsEnabled(object subject) => base.InternalGetIsEnabled(subject) && ((IDatabase)subject).IsEditable;

        protected override void InternalExecuteDefault(object subject) => DatabaseCommands.AddNewTableInDatabaseCommand((IDatabase)subject);
    }
}

namespace DatabasePathMenus
{
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._ChangePath), null, CategorySet = "0Custom", OrderSet = 1)]
    internal class ChangePathMenuItem : SingleSubjectMenuItem
    {
        protected override bool InternalGetIsVisible(object subject) => subject is IDatabase;

        protected override bool InternalGetIsEnabled(object subject) => base.InternalGetIsEnabled(subject);

        protected override void InternalExecuteDefault(object subject) => DatabaseCommands.ChangePathCommand2((IDatabase)subject);
    }
}

namespace TableBufferMenus
{
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._EnableBuffer), null, CategorySet = "0Custom", OrderSet = 1)]
    internal class EnableBufferMenuItem : BaseMenuItem
    {
        public override void Execute(IBaseNode[] subjects)
        {
            // Runs the command once per selected node, in selection order, casting each subject as
            // IsVisible has already verified.
            foreach (var @this in subjects)
            {
                DatabaseCommands.EnableBufferCommand((ITableProxy)@this.Subject);
            }
        }

        /// <summary>
        /// Shown only for a non-empty selection in which every subject is a table proxy with
        /// BufferSize 0. For example, two tables with buffer sizes 0 and 100 hide the item, and an
        /// empty selection hides it through Any().
        /// </summary>
        public override bool IsVisible(IBaseNode[] subjects) => subjects.Any() && subjects.All(n => n.Subject is ITableProxy && ((ITableProxy)n.Subject).BufferSize == 0);
    }
}

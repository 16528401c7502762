using Cognex.Designer.Database.IDE.Internal.Actions;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Database.Services;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.Database.IDE.Internal.Explorer.MenuItems
{
    using Resources = Cognex.Designer.Database.IDE.Properties.Resources;
    /// <summary>
    /// Menu item for "New Query...". This allows the user to
    /// build a new query for the selected table.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources),
        nameof(Resources._NewQuery),
        CategorySet = "1New",
        OrderSet = 2)]
    class AddNewQueryMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            // The cast holds only because visibility already required a connected table proxy.
            Database.AddNewQuery((ITableProxy) subject);
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            // Hidden for tables that are not connected, so a query can only be started on a live
            // table.
            return (subject is ITableProxy) && ( ((ITableProxy)subject).IsConnected);
        }
    }
}

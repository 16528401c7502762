/*
 * Adds an explorer context menu entry for a table proxy whose IsConnected is true. Running it
 * calls the Database action for adding a new query and hands it that table.
 */
namespace Cognex.Designer.Database.IDE.Internal.Explorer.MenuItems
{
  using System.Composition;
  using Cognex.Designer.Database.IDE.Internal.Actions;
  using Cognex.Designer.Database.IDE.Properties;
  using Cognex.Designer.Database.Services.Internal;
  using Cognex.Designer.Editor.Modes;
  using Cognex.Designer.IDE;
  using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

  [ExportContextMenuEntry(typeof(Resources), nameof(Resources._NewQuery), null, CategorySet = "1New", OrderSet = 2.0)]
  internal class AddNewQueryMenuItem : SingleSubjectMenuItem
  {
    [ImportingConstructor]
    public AddNewQueryMenuItem(IDevEnvModeProvider modeProvider)
      : base(modeProvider)
    {
    }

    protected override void InternalExecuteDefault(object subject)
    {
      // The cast assumes the subject passed the ITableProxy test in InternalGetIsVisible; any
      // other type throws InvalidCastException here.
      Database.AddNewQuery((ITableProxy)subject);
    }

    protected override bool InternalGetIsVisible(object subject)
    {
      return subject is ITableProxy o && o.IsConnected;
    }
  }
}

/*
 * Adds an explorer context menu entry that calls the Database action for adding a new table to the
 * subject database. The entry is visible for any IDatabase, but enabled only when the base class
 * allows it and the database is editable.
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

  [ExportContextMenuEntry(typeof(Resources), nameof(Resources._NewTable), null, CategorySet = "1New", OrderSet = 2.0)]
  internal class AddNewTableMenuItem : SingleSubjectMenuItem
  {
    [ImportingConstructor]
    public AddNewTableMenuItem(IDevEnvModeProvider modeProvider)
      : base(modeProvider)
    {
    }

    protected override void InternalExecuteDefault(object subject)
    {
      Database.AddNewTable((IDatabase)subject);
    }

    protected override bool InternalGetIsEnabled(object subject)
    {
      // The base check runs first, so IsEditable is read only after the base allows enabling.
      // Otherwise the entry stays disabled.
      if (base.InternalGetIsEnabled(subject))
      {
        return ((IDatabase)subject).IsEditable;
      }

      return false;
    }

    protected override bool InternalGetIsVisible(object subject)
    {
      return subject is IDatabase;
    }
  }
}

/*
 * Adds an explorer context menu entry that is shown only for a DatabaseManagerService subject.
 * Running it calls the Database action for adding a new database, and the subject is not passed
 * on.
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

  [ExportContextMenuEntry(typeof(Resources), nameof(Resources._NewDatabase), null, CategorySet = "1New", OrderSet = 2.0)]
  internal class AddNewDatabaseMenuItem : SingleSubjectMenuItem
  {
    [ImportingConstructor]
    public AddNewDatabaseMenuItem(IDevEnvModeProvider modeProvider)
      : base(modeProvider)
    {
    }

    protected override void InternalExecuteDefault(object subject)
    {
      Database.AddNewDataBase();
    }

    protected override bool InternalGetIsVisible(object subject)
    {
      // This is a type test only, so any other subject, including null, hides the entry.
      return subject is DatabaseManagerService;
    }
  }
}

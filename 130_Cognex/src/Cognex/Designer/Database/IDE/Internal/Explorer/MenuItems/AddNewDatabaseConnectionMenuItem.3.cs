/*
 * Adds an explorer context menu entry that is visible only when the subject is a
 * DatabaseManagerService. Running it calls the Database action for adding a new database
 * connection and does not pass the subject to that action.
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

  /// <summary>
  /// The entry is grouped under category "2New" at order 3.0, while the other add entries in this
  /// folder use "1New" at 2.0.
  /// </summary>
  [ExportContextMenuEntry(typeof(Resources), nameof(Resources._NewDatabaseConnection), null, CategorySet = "2New", OrderSet = 3.0)]
  internal class AddNewDatabaseConnectionMenuItem : SingleSubjectMenuItem
  {
    [ImportingConstructor]
    public AddNewDatabaseConnectionMenuItem(IDevEnvModeProvider modeProvider)
      : base(modeProvider)
    {
    }

    protected override void InternalExecuteDefault(object subject)
    {
      Database.AddNewDataBaseConnection();
    }

    protected override bool InternalGetIsVisible(object subject)
    {
      return subject is DatabaseManagerService;
    }
  }
}

/*
 * Opens a parameter configuration dialog for a DatabaseBase subject. When the user confirms it,
 * the edited values are applied while the database is disconnected. Because the class is marked
 * Shared, the composition container hands out one instance for every request.
 */
namespace Cognex.Designer.Database.IDE.Internal.Explorer.MenuItems
{
  using System.Composition;
  using Cognex.Designer.Database.IDE.Properties;
  using Cognex.Designer.Database.Services.Internal;
  using Cognex.Designer.Editor.Modes;
  using Cognex.Designer.IDE;
  using Cognex.Designer.IDE.Controls.Internal;
  using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

  [Shared]
  [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Properties), null, CategorySet = "4Prop", OrderSet = 1.0)]
  internal class DatabasePropertiesMenuItem : SingleSubjectMenuItem<DatabaseBase>
  {
    [ImportingConstructor]
    public DatabasePropertiesMenuItem(IDevEnvModeProvider modeProvider)
      : base(modeProvider)
    {
    }

    protected override void InternalExecuteDefault(DatabaseBase subject)
    {
      var dlg = (ParameterConfigurationDialog)ParameterConfigurationDialog.CreateConfigurationWindow(subject, Resources.Properties);

      // ShowDialog returns bool?, so cancelling or closing the dialog (false or null) leaves the
      // database untouched.
      if (dlg.ShowDialog() == true)
      {
        // The values are applied between Disconnect and Connect, so the reconnection uses the
        // updated settings.
        subject.Disconnect();
        ParameterConfigurationDialog.UpdateComponent(subject, dlg);
        subject.Connect();
      }
    }
  }
}

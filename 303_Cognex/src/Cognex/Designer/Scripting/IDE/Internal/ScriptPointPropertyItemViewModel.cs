/*
 * Shows one scriptable event point of an object as a row in a property grid, taking its name,
 * description and category from the point. The row subscribes to the owning object's
 * ScriptsModified event in the constructor and removes that handler in Dispose, so it must be
 * disposed when the grid drops it. Each modification raises a change notice for ScriptExists,
 * which the object recomputes by looking up the point's definition. The open command asks the
 * document manager for an editor for this point and activates it.
 */
namespace Cognex.Designer.Scripting.IDE.Internal
{
  using System;
  using System.Windows.Input;

  using Cognex.Designer.Core.ObjectModel;
  using Cognex.Designer.IDE.Controls.Internal;
  using Cognex.Designer.IDE.Documents;
  using Cognex.Designer.Scripting.IDE.Properties;
  using Cognex.Designer.Scripting.Internal;
  using Cognex.Designer.UI.Utils;
  using Cognex.ServiceLocator;

  public class ScriptPointPropertyItemViewModel : NotificationObject, IPropertyGridItemViewModel, IDisposable
  {
    private ScriptablePoint script;

    private readonly IScriptableObject parentObject;

    private ICommand openScriptEditor;

    public ScriptPointPropertyItemViewModel(ScriptablePoint script, IScriptableObject parentObject)
    {
      this.script = script;
      this.parentObject = parentObject;
      // The handler added here keeps this view model reachable from the parent object until
      // Dispose removes it.
      this.parentObject.ScriptsModified += this.IScriptableObject_ScriptsModified;
    }

    public string DisplayName => this.script.DisplayName;

    public string Description => this.script.Description;

    /// <summary>
    /// Frequently used points go under their own category heading, and all others go under Events.
    /// </summary>
    public string Category => this.script.IsFrequent ? Resources.FrequentlyUsed : Resources.Events;

    public int CategoryOrder => 0;

    public int Order => 1;

    /// <summary>
    /// The result is not cached, so each read asks the parent object again and always reflects the
    /// latest definitions.
    /// </summary>
    public bool ScriptExists => this.parentObject.GetDefinition(this.script.Id) != null;

    public string Icon => this.ScriptExists ? "/Cognex.Designer.Scripting.IDE.Feature;component/../../../Designer.Scripting.IDE.Feature/Cognex.DotNetScript.ico" : "/Cognex.Designer.Scripting.IDE.Feature;component/../../../Designer.Scripting.IDE.Feature/Cognex.DotNetScript.ico";

    /// <summary>
    /// The command is created on the first read and reused after that.
    /// </summary>
    public ICommand OpenScriptEditor => this.openScriptEditor ?? (this.openScriptEditor = new RelayCommand(obj => this.OpenScriptEditorAction()));

    private void OpenScriptEditorAction()
    {
      // A point without an Id has no script to open, so the command does nothing.
      if (this.script.Id == null)
      {
        return;
      }

      // The third argument is passed as true, and the returned editor is activated at once.
      Locator.Current.GetInstance<IDocumentManager>().GetEditor(this.parentObject, this.script.Id, true).Activate();
    }

    public void Dispose()
    {
      this.parentObject.ScriptsModified -= this.IScriptableObject_ScriptsModified;
    }

    private void IScriptableObject_ScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
    {
      // No other property is notified, because only ScriptExists depends on the parent object's
      // script set.
      this.OnPropertyChanged("ScriptExists");
    }
  }
}

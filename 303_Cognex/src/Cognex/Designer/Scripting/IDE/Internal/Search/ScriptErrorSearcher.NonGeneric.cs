using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Scripting.IDE.Internal.Search
{
  /// <summary>
  /// Script error search
  /// </summary>
  public abstract class ScriptErrorSearcher : SystemSearcher
  {
    #region Constructor

    /// <summary>
    /// Creates the searcher, scripts are compiled in background by default
    /// </summary>
    protected ScriptErrorSearcher()
    {
      // Defaults to background compilation, which turns on the not-compiled check; subclasses may
      // change it through the protected setter.
      CompliedInBackground = true;
    }

    #endregion

    #region SystemSearcher overrides

    /// <summary>
    /// Searches the script points of the component for errors
    /// </summary>
    /// <param name="component">Component</param>
    public override ErrorInformation[] ErrorSearch(IApplicationComponent component)
    {
      var scriptableObj = component as IScriptableObject;
      // A component that is not scriptable, or has no script points, yields an empty array rather
      // than null.
      if (scriptableObj == null
          || scriptableObj.ScriptPoints == null)
      {
        return new ErrorInformation[0];
      }

      return FindScriptErrors(scriptableObj);
    }

    /// <summary>
    /// Searches object component for specific tag, which are represented by 
    /// regular expression filter 
    /// </summary>
    /// <param name="component">Component</param>
    /// <param name="filter">Tag filter</param>
    public override TagSearchReference[] SearchWithFilter(IApplicationComponent component, System.Text.RegularExpressions.Regex filter)
    {
      // Script errors take part in error search only; tag search always returns an empty result.
      return new TagSearchReference[] { };
    }

    #endregion

    #region Internal and protected methods

    /// <summary>
    /// Find Script compile errors
    /// </summary>
    /// <param name="scriptDefinition">Script definition to compile</param>
    /// <param name="path">item path</param>
    /// <param name="owner">Owner</param>
    /// <returns>Error list</returns>
    protected abstract ErrorInformation[] FindScriptCompileErrors(
  IScriptDefinition scriptDefinition,
  string path,
  IScriptableObject owner);

    /// <summary>
    /// Property on whether or not to compile scripts in background
    /// </summary>
    public bool CompliedInBackground
    {
      get;
      protected set;
    }

    #endregion

    #region Private methods

    private ErrorInformation[] FindScriptErrors(IScriptableObject scriptableObject)
    {
      List<ErrorInformation> errors = new List<ErrorInformation>();
      var scriptPoints = scriptableObject.ScriptPoints;
      // Repeats the caller's null check so this method also stands alone.
      if (scriptPoints == null)
        return errors.ToArray();
      string objectName = scriptableObject.Handle.Name;
      for (int i = 0; i < scriptPoints.Length; i++)
      {
        var scriptPoint = scriptPoints[i];
        // The separator from the resource table sits between the object name and the point id;
        // List builds its navigation paths the same way, so both should stay in step.
        string scriptPath = objectName + ResourceCatalog.yX3ehE8iyn(4212) + scriptPoint.Id;
        var scriptDefinition = (IScriptDefinition)scriptableObject.GetDefinition(scriptPoint.Id);
        // With background compilation, a definition that exists but has no compiled script yet is
        // reported as not compiled and skipped, so no compile search runs on it.
        if (CompliedInBackground && scriptDefinition != null && scriptableObject.GetScript(scriptPoint.Id) == null)
        {
          errors.Add(new ErrorInformation(ResourceCatalog.yX3ehE8iyn(3178), string.Format(Properties.Resources.Script0IsNotCompiled, scriptPath), scriptPath, true, new NavigationParameter[0]));
          continue;
        }
        // Runs for every point that did not trigger the not-compiled warning, including points
        // whose definition is null; the override must accept a null definition.
        errors.AddRange(FindScriptCompileErrors(scriptDefinition, scriptPath, scriptableObject));
      }

      return errors.ToArray();
    }

    #endregion
  }
}

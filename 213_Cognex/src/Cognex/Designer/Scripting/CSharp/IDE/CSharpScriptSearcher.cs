/*
 * Checks a compiled C# script's cached tag and function references against the current register
 * and reports each mismatch to the shared script-error search, which picks this class up through
 * its export. FindDefinitionErrors walks the definition's referenced components, resolves each
 * original name through Register, and collects entries for obsolete, retyped, renamed or missing
 * items, each carrying the component's line number. The compile-error override reports an
 * uncompiled script when no script object exists, and otherwise converts those entries into plain
 * error information.
 */
namespace Cognex.Designer.Scripting.CSharp.IDE
{
  using System.Collections.Generic;
  using System.Composition;
  using System.Linq;
  using Cognex.Designer.Core.Internal.Host;
  using Cognex.Designer.Core.Tags;
  using Cognex.Designer.IDE.Internal.Search;
  using Cognex.Designer.Scripting.Internal;
  using Cognex.Designer.Scripting.IDE.Internal.Search;
  using Cognex.Designer.Scripting.Internal.Search;
  using Cognex.Designer.Utils;
  using Functions = Cognex.Designer.Core.Functions.Internal;
  using Properties = Cognex.Designer.Scripting.CSharp.IDE.Properties;
  using ScriptingProperties = Cognex.Designer.Scripting.IDE.Properties;

  /// <summary>
  /// Finds information about C# script errors and cached tag and function information in a project.
  /// </summary>
  [Shared]
  [Export(typeof(ISystemSearcher))]
  public class CSharpScriptSearcher : ScriptErrorSearcher<CSharpScriptDefinition>
  {
    /// <summary>
    /// Finds any errors in a script definition that has been compiled.
    /// </summary>
    /// <param name="definition">The script definition.</param>
    /// <param name="path">The path to ths script object.</param>
    /// <returns>The list of script errors.</returns>
    public static List<CSharpErrorInformation> FindDefinitionErrors(CSharpScriptDefinition definition, string path)
    {
      var scriptInformation = new List<CSharpErrorInformation>();
      // The loop runs over an array copy of the referenced components. Components whose type is
      // neither a tag reference nor a function reference add nothing.
      foreach (var component in definition.ReferencedComponents.ToArray())
      {
        if (component.Type == SyntaxSegmentType.TagReference)
        {
          if (Register.Exists(component.OriginalName))
          {
            // A name that is registered but is not a tag is skipped without an entry, unlike the
            // function branch below, which reports that case.
            if (!(Register.GetComponent(component.OriginalName) is ITag tag))
            {
              continue;
            }

            // The obsolete check and the data-type check are independent, so one tag can produce
            // two entries.
            if (tag.IsObsolete)
            {
              // The message uses the handle's current name when a handle exists and falls back to
              // the original name otherwise.
              var sourceInformation = string.Format(Properties.Resources.CompiledScript0ReferencesAnObsoleteTag1, path, component.Handle?.Name ?? component.OriginalName, tag.ObsoleteInfo);
              // This is the only entry built with false as the fourth argument; every other case
              // passes true. The override below maps this argument to IsError.
              scriptInformation.Add(new CSharpErrorInformation(
                Properties.Resources.Scripts,
                sourceInformation,
                path,
                false,
                component.LineNumber));
            }

            if (tag.DataType != component.OriginalDataType)
            {
              scriptInformation.Add(new CSharpErrorInformation(Properties.Resources.Scripts, string.Format(Properties.Resources.CompiledScript0HasCachedAnIncorrectTagDataType, path, component.OriginalName), path, true, component.LineNumber));
            }
          }
          else if (component.Handle != null && Register.Exists(component.Handle.Ptr))
          {
            // Reached when the original name is no longer registered but the handle's pointer
            // still resolves. The message shows the handle's current name.
            scriptInformation.Add(new CSharpErrorInformation(Properties.Resources.Scripts, string.Format(Properties.Resources.CompiledScript0ReferencesARenamedTag1, path, component.Handle.Name), path, true, component.LineNumber));
          }
          else
          {
            // Reached when neither the original name nor the handle resolves, including when the
            // handle is null.
            scriptInformation.Add(new CSharpErrorInformation(Properties.Resources.Scripts, string.Format(Properties.Resources.CompiledScript0ReferencesANonexistentTag1, path, component.OriginalName), path, true, component.LineNumber));
          }
        }
        else if (component.Type == SyntaxSegmentType.FunctionReference)
        {
          if (Register.Exists(component.OriginalName))
          {
            if (!(Register.GetComponent(component.OriginalName) is Functions.IFunction function))
            {
              // The continue skips the obsolete and return-type checks, which need an actual
              // function.
              scriptInformation.Add(new CSharpErrorInformation(Properties.Resources.Scripts, string.Format(Properties.Resources.CompiledScript0ReferencesAnFunction1ThatNo, path, component.OriginalName), path, true, component.LineNumber));
              continue;
            }

            if (function.IsObsolete)
            {
              scriptInformation.Add(new CSharpErrorInformation(
                Properties.Resources.Scripts,
                string.Format(Properties.Resources.CompiledScript0ReferencesAnObsoleteFunction, path, component.OriginalName, function.Information),
                path,
                true,
                component.LineNumber));
            }

            // The function's current return type is compared with the data type cached in the
            // component when the script was compiled.
            if (function.ReturnType != component.OriginalDataType)
            {
              scriptInformation.Add(new CSharpErrorInformation(Properties.Resources.Scripts, string.Format(Properties.Resources.CompiledScript0HasCachedAnIncorrectFunction, path, component.OriginalName), path, true, component.LineNumber));
            }
          }
          else
          {
            scriptInformation.Add(new CSharpErrorInformation(Properties.Resources.Scripts, string.Format(Properties.Resources.CompiledScript0ReferencesANonexistentFunction, path, component.OriginalName), path, true, component.LineNumber));
          }
        }
      }

      return scriptInformation;
    }

    #region Overrides

    /// <summary>
    /// Gets all the compiler errors.
    /// </summary>
    /// <param name="scriptDefinition">The script definition.</param>
    /// <param name="scriptObject">The script object.</param>
    /// <param name="path">Path of the script object.</param>
    /// <param name="owner">Object that owns the script.</param>
    /// <returns>An enumeration of script errors.</returns>
    protected override IEnumerable<ErrorInformation> FindScriptCompileErrors(CSharpScriptDefinition scriptDefinition, IScriptObject scriptObject, string path, IScriptableObject owner)
    {
      if (scriptObject == null)
      {
        // A null script object yields exactly one entry, and the definition is not inspected.
        return new[] { new ErrorInformation(ErrorCode.JournalScriptIsNotCompiled, string.Format(ScriptingProperties.Resources.Script0IsNotCompiled, path), path, true) };
      }

      // FindDefinitionErrors runs immediately, while the projection is deferred. The line number
      // is dropped because ErrorInformation is built here without it.
      return FindDefinitionErrors(scriptDefinition, path).Select(c => new ErrorInformation(c.Category, c.Description, c.Source, c.IsError));
    }

    #endregion
  }
}

using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;

namespace Cognex.Designer.Scripting.Internal
{
  /// <summary>
  /// An interface for a scripting language-specific helper object.
  /// We need to be able to parse scripts, evaluate each one to find
  /// imports, docs, and referenced components.
  /// </summary>
  public interface IScriptDefinition
  {
    event System.EventHandler ReferencedComponentsChanged;

    string Language { get; }

    Cognex.Designer.Core.Functions.ArgumentDescriptor[] Arguments { get; set; }

    System.Type ReturnType { get; set; }

    ScriptObjectReference[] ReferencedComponents { get; }

    string[] ScriptText { get; set; }

    void Clean();

    /// <summary>
    /// Clone a script definition.  
    /// </summary>
    /// <returns>A clone of the scriptDefinition.</returns>
    IScriptDefinition Copy();

    /// <summary>
    /// errors is passed by ref, so an implementation may replace the caller's array rather than
    /// fill it; read the variable back after the call.
    /// </summary>
    IScriptObject Compile(ref ScriptCompileError[] errors);

    bool HasChanged(IScriptDefinition other);

    void ReplaceReferences(string[] oldReferences, string[] newReferences);
  }

  public interface IScriptLanguageSupport
  {
    string[] AvailableLanguages { get; }

    /// <summary>
    /// A definition is created for one scriptable point of one object.
    /// </summary>
    IScriptDefinition CreateDefinition(
      IScriptableObject scriptableObject,
      ScriptablePoint scriptPoint);
  }

  public interface IEncryptableScriptDefinition :
    IScriptDefinition,
    Cognex.Designer.Core.Project.IEncryptable
  {
    /// <summary>
    /// Takes the password as a plain string.
    /// </summary>
    void RestoreContent(string password);
  }
}

/*
 * Maps language identifiers to editor types in a static registry and creates a new editor each
 * time one is requested.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Designer.Scripting.IDE.Internal
{
  public sealed class ScriptEditorLibrary
  {
    private static readonly Dictionary<string, Type> scriptEditorRegistry = new Dictionary<string, Type>();

    private ScriptEditorLibrary()
    {
    }

    public static void RegisterEditor(string languageId, Type editorType)
    {
      scriptEditorRegistry.Add(languageId, editorType);
    }

    public static ScriptEditorBase CreateScriptEditor(string language)
    {
      // An unregistered language throws KeyNotFoundException, and a registered type that is not a
      // ScriptEditorBase fails the cast.
      return (ScriptEditorBase) Activator.CreateInstance(scriptEditorRegistry[language]);
    }
  }
}

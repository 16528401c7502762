/*
 * Carries one pending script compile from GetWork into Compile: its definition, owning component,
 * point id, class name and any errors found.
 */
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
  public class CompilationStep
  {
    public CSharpScriptDefinition Definition { get; set; }

    public IScriptableObject ScriptableObject { get; set; }

    public string ScriptId { get; set; }

    public string ClassName { get; set; }

    public ScriptCompileError[] Errors { get; set; }
  }
}

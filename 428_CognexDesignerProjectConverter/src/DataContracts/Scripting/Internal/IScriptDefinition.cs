/*
 * Read-only Language and ReferencedComponents, plus settable Arguments and ScriptText, describe
 * one script; ScriptText holds it as an array of strings.
 */
using System.Diagnostics.CodeAnalysis;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Functions;

namespace Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal
{
    public interface IScriptDefinition
    {
        string Language { get; }

        ArgumentDescriptor[] Arguments { get; set; }

        ScriptObjectReference[] ReferencedComponents { get; }

        string[] ScriptText { get; set; }
    }
}

/*
 * Declares the script document editor contract: it raises an event when its script definition
 * changes, exposes the current definition, accepts a password only as a SecureString, and can be
 * activated at a line and index range.
 */
using Cognex.Designer.Scripting.Internal;
using System;
using System.Security;

namespace Cognex.Designer.Scripting.IDE.Documents.Internal
{
    public interface IScriptDocumentEditor
    {
        event EventHandler ScriptDefinitionChanged;
        IScriptDefinition CurrentDefinition { get; }
        SecureString Password { set; }
        void ActivateAt(int lineNumber, int startIndex, int endIndex);
    }
}

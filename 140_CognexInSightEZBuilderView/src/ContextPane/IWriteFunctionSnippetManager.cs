/*
 * Lists write function snippets and inserts one, brackets additions with BeginAdd and EndAdd, and
 * exposes a base name and SupportsDevice and IsImage flags.
 */
using System.Collections.Generic;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    internal interface IWriteFunctionSnippetManager
    {
        string BaseName { get; }
        void InsertSnippet();
        IEnumerable<WriteFunctionSnippet> GetWriteFunctionSnippets();
        void BeginAdd();
        void EndAdd();
        bool SupportsDevice { get; }
        bool IsImage { get; }
    }
}

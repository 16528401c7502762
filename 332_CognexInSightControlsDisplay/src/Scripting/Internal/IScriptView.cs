/*
 * Lets a presenter show and edit the script text, expression arguments and last result. It can
 * also append console lines, reset undo history, report errors, and ask the user about saving or
 * discarding.
 */
namespace Cognex.InSight.Controls.Display.Scripting.Internal
{
    using System.Annotations;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressMessage("Microsoft.Naming", "CA1716", Justification = "Native Sensor Script is vbscript is entry point for our system")]
    internal interface IScriptView
    {
        string ExpressionArgs { get; set; }

        string ScriptText { get; set; }

        string LastResult { get; set; }

        void AddConsoleLines(IEnumerable<string> lines);

        void ResetUndo();

        /// <summary>
        /// Returns a nullable bool, so a null answer is possible besides true and false.
        /// </summary>
        bool? PromptForSaveChanges();

        void UpdateErrorInfo(bool canExecute, [CanBeNull] string errorMessage);

        void ShowErrorMessage(string message, string title);

        bool PromptToDiscard(string message, string title);

        bool IsResultSyntaxColored { get; set; }
    }
}

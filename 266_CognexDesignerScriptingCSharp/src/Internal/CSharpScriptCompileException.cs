/*
 * Exception that carries the script compile errors, with a helper that turns them into message
 * text.
 */
using System;
using System.Linq;
using static System.Environment;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
    /// <summary>
    /// Compilation exception
    /// </summary>
    public class CSharpScriptCompileException : Exception
    {
        /// <summary>
        /// Compile errors
        /// </summary>
        public ScriptCompileError[] Errors { get; private set; }

        /// <summary>
        /// Emits a leading newline, then one "line: text" entry per error; an empty array yields
        /// just NewLine.
        /// </summary>
        private static string FormateMessage(ScriptCompileError[] errors)
        {
            return string.Format("{0}{1}", NewLine, string.Join(NewLine, errors.Select(err =>
                string.Format("{0}: {1}", err.LineNumber, err.ErrorText))));
        }
    }
}

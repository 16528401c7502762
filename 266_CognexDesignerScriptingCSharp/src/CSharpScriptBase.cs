namespace Cognex.Designer.Scripting.CSharp
{
    using System;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.Core.Tags.Internal;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.Designer.Utils;
    using Cognex.Diagnostics.Logging;

    /// <summary>
    /// Base class for scripts, that can include multiple methods
    /// </summary>
    public abstract class CSharpScriptBase : IScriptObject
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(CSharpScriptBase));
        private bool _rethrowException;
        private string _scriptName;

        /// <summary>
        /// Gets or sets a value indicating whether script exceptions should be re-thrown externally
        /// </summary>
        /// <remarks>Allows rethrowing script exceptions outside Scripting library
        /// This method could be called by running the script</remarks>
        public bool RethrowException
        {
            get => _rethrowException;
            set => _rethrowException = value;
        }

        /// <summary>
        /// Gets or sets the name of script being executed.
        /// </summary>
        public string ScriptName
        {
            get => _scriptName;
            set => _scriptName = value;
        }

        /// <summary>
        /// This method will be called for executing script content through the host runtime.
        /// </summary>
        /// <param name="args">Array of the arguments values</param>
        /// <returns>Not used at this time</returns>
        /// <remarks> Please note, this method signature doesn't match runtime component method definition
        /// runtime component method definitions support multiple arguments of any type</remarks>
        public object Invoke(object[] args)
        {
            DateTime startTime = DateTime.Now;
            try
            {
                // Invoke the real script method code
                return InternalInvoke(args);
            }
            catch (Exception exception)
            {
                // A null name becomes empty, so the message is still formatted and the line
                // mapping below returns the line unchanged.
                string scriptName = string.IsNullOrEmpty(ScriptName) ? string.Empty : ScriptName;

                // By default ToString returns the full type name, which is what gets matched
                // against the frames of the stack trace.
                int lineNumber = GetErrorLineNumber(ToString(), exception.StackTrace);

                lineNumber = LineNumberToScriptEditor(scriptName, lineNumber);
                // startTime was taken before the call, so the message reports when the script
                // started, not when it failed.
                string exceptionMessageWithLoc = string.Format(Host.LanguageResources.DesignerRuntimeScriptCallFailed, scriptName, lineNumber, exception.Message, startTime.ToLocalTime().ToIso8601(true, false));

                var applicationComponentException = new ApplicationComponentException(exceptionMessageWithLoc, exception, scriptName);

                // Callers can read the editor line from "ScriptErrorLine". If no frame matched, it
                // holds -1.
                applicationComponentException.Parameters.Add("ScriptErrorLine", lineNumber);
                if (RethrowException)
                {
                    throw applicationComponentException;
                }

                // When not rethrown, the failure is only logged as a warning and Invoke returns
                // null, just like a script that returns nothing.
                Logger.WarnException(exceptionMessageWithLoc, applicationComponentException);
            }

            return null;
        }

        /// <summary>
        /// Argument type mapping to the target type
        /// </summary>
        /// <typeparam name="T">Type to map to</typeparam>
        /// <param name="value">argument value</param>
        /// <returns>Converted value as the result or null</returns>
        public T MapArgument<T>(object value)
        {
            // Map an argument type to target type (T type)
            return (T)Cognex.Designer.Core.ObjectModel.ConvertEx.ChangeType(value, typeof(T), null, true);
        }

        /// <summary>
        /// This method will be called from Invoke for executing script content through the host runtime.
        /// </summary>
        /// <param name="args">List of the arguments that were passed to script method</param>
        /// <returns>It can return a value only if the method is NOT marked with the return attribute and 
        /// if the script type does not support returns from the user scripts. (ex. Action scripts support returns)</returns>
        /// <remarks> Please note, this method signature doesn't match runtime component method definition
        /// runtime component method definitions support multiple arguments of any type</remarks>
        protected abstract object InternalInvoke(object[] args);

        /// <summary>
        /// Get the error line number related to the name of the current script/class instance.
        /// This will be used to calculate the error line number in the user code.
        /// </summary>
        /// <param name="className">Class name of the current script/class instance</param>
        /// <param name="stackTrace">Exception stack trace</param>
        /// <returns>Error line number, or -1 if it couldn't be determined</returns>
        internal static int GetErrorLineNumber(string className, string stackTrace)
        {
            int lineNumber = -1;
            if (String.IsNullOrWhiteSpace(className) || String.IsNullOrWhiteSpace(stackTrace))
            {
                return lineNumber;
            }

            try
            {
                string[] lines = stackTrace.Split('\n');
                string classAndPartOfMethodName = className + ".Invoke";

                foreach (string line in lines)
                {
                    // The match is ordinal and case-sensitive, and only the first matching frame
                    // is used.
                    int index = line.IndexOf(classAndPartOfMethodName, StringComparison.Ordinal);

                    if (index >= 0)
                    {
                        // Only the last word of the text after the match is parsed, so it must be
                        // the line number. Anything else makes Convert throw, which is caught below
                        // and leaves the result at -1.
                        string partAfterTheClassName = line.Substring(index + classAndPartOfMethodName.Length).Trim();
                        lineNumber = Convert.ToInt32(partAfterTheClassName.Substring(partAfterTheClassName.LastIndexOf(' ') + 1));
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // Parsing failures are logged at debug level only and never escape, so the caller
                // always gets a number.
                Logger.DebugException("Not able to get the error line number", e);
            }

            return lineNumber;
        }

        /// <summary>
        /// Convert the error line number into the script editor's corresponding line
        /// </summary>
        /// <remarks>
        /// When the script editor's source code is converted into C# source code,
        /// auto generated content is inserted before the user code. The number of these
        /// lines is defined by each script's CSharpScriptDefinition and is subtracted
        /// to convert the C# line to its corresponding script editor line.
        /// </remarks>
        /// <returns>The error line number in the script editor, or the original number if it could not be determined.</returns>
        /// <param name="fullScriptName">The name of the script</param>
        /// <param name="errorLineNumber">The error line number from the C# source code</param>
        internal static int LineNumberToScriptEditor(string fullScriptName, int errorLineNumber)
        {
            if (string.IsNullOrEmpty(fullScriptName)) { return errorLineNumber; }

            // The full script name is combined with its library name, as in: "libraryName.scriptName"
            int dotIndex = fullScriptName.LastIndexOf('.');
            // A name without a dot has no library part, so the line is returned unmapped.
            if (dotIndex < 0) { return errorLineNumber; }

            // The split is at the last dot, so "a.b.c" gives library "a.b" and script "c".
            string libraryName = fullScriptName.Substring(0, dotIndex);
            string scriptName = fullScriptName.Substring(dotIndex + 1, fullScriptName.Length - dotIndex - 1);

            // If the library, its component or the script definition cannot be found, the line
            // falls through unmapped.
            if (Host.Register.Exists(libraryName))
            {
                IScriptableObject handle = Host.Register.GetComponent(libraryName) as IScriptableObject;

                if (handle != null)
                {
                    CSharpScriptDefinition definition = handle.GetDefinition(scriptName) as CSharpScriptDefinition;

                    if (definition != null && errorLineNumber >= 0)
                    {
                        return 1 + errorLineNumber - definition.AutoGeneratedLineCount;
                    }
                }
            }

            return errorLineNumber;
        }

        /// <summary>
        /// Creates tag access to the given Tag name
        /// This method could be called by running the script
        /// </summary>
        /// <param name="tagName">Tag name to access</param>
        /// <typeparam name="T">Tag type</typeparam>
        /// <returns>Tag access instance</returns>
        protected TagAccess<T> GetTag<T>(string tagName)
        {
            // Each call creates a new accessor, and nothing is cached here, unlike the proxies in
            // CSharpInvoker.
            return new TagAccess<T>(tagName);
        }

        /// <summary>
        /// Creates read-only tag access to the given Tag name
        /// This method could be called by running the script
        /// </summary>
        /// <param name="tagName">Tag name to access</param>
        /// <typeparam name="T">Tag type</typeparam>
        /// <returns>Tag access instance</returns>
        protected TagRoAccess<T> GetTagAsRo<T>(string tagName)
        {
            return new TagRoAccess<T>(tagName);
        }
    }
}

using System;
using System.CodeDom.Compiler;

using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Scripting.CSharp
{
    public abstract class CSharpScriptBase : IScriptObject
    {
        #region Methods : protected
        protected abstract Object InternalInvoke(Object[] args);
        #endregion

        #region Methods : public
        public bool RethrowException { get; set; }

        public String ScriptName { get; set; }

        public Object Invoke(Object[] args)
        {
            // The time is taken before the call, so the message reports when the script started,
            // not when it failed.
            DateTime dt = DateTime.Now;
            Object ret;
            try
            {
                ret = InternalInvoke(args);
            }
            catch(Exception e)
            {
                String name = String.IsNullOrEmpty(ScriptName) ? String.Empty : ScriptName;
                // ToString() supplies the text searched for in the stack trace, and a result of -1
                // means no frame matched.
                Int32 lineNumber = GetErrorLineNumber(ToString(), e.StackTrace);
                lineNumber = LineNumberToScriptEditor(name, lineNumber);
                String errorMessage =
                    String.Format("Script error in script {0} at line {1}: {2} at {3}",
                        (object)name, (object)lineNumber, e.Message, (object)dt.ToLocalTime().ToIso8601(true, false));

                ApplicationComponentException exception = new ApplicationComponentException(errorMessage, e, name);
                exception.Parameters.Add("Line", lineNumber);
                
                // When rethrowing, the error is not logged here, and the caller is left to handle
                // it.
                if(RethrowException) { throw exception; }

                Logger.WarnException(errorMessage, exception);

                // A swallowed failure returns null, so callers cannot tell it apart from a script
                // that returns null.
                return null;
            }

            return ret;
        }

        public T MapArgument<T>(Object value)
        {
            return (T)ConvertEx.ChangeType(value, typeof(T), (IFormatProvider)null, true);
        }
        #endregion

        #region Methods : internal : static
        internal static Int32 GetErrorLineNumber(String className, String stackTrace)
        {
            if(String.IsNullOrWhiteSpace(className)) { return -1; }

            if(String.IsNullOrWhiteSpace(stackTrace)) { return -1; }

            try
            {
                // Splitting only on '\n' leaves a trailing '\r' on each line, which the Trim below
                // removes.
                String[] stackLines = stackTrace.Split(new[] { '\n'});
                String token = className + ":line ";

                for(Int32 i = 0; i < stackLines.Length; ++i)
                {
                    String line = stackLines[i];
                    Int32 start = line.IndexOf(token, StringComparison.Ordinal);
                    if(start < 0) { continue; }

                    return Convert.ToInt32(line.Substring(start + token.Length).Trim());
                }
            }
            catch(Exception e)
            {
                Logger.DebugException("Error parsing stacktrace: {0}", e);
            }

            return -1;
        }

        internal static Int32 LineNumberToScriptEditor(String fullScriptName, Int32 errorLineNumber)
        {
            if(String.IsNullOrEmpty(fullScriptName)) { return errorLineNumber; }

            // The name before the last dot is the registered component, and the part after it is
            // the script name within that component.
            Int32 index = fullScriptName.LastIndexOf('.');
            if(index < 0) { return errorLineNumber; }

            String scriptableObjectName = fullScriptName.Substring(0, index);
            String scriptName = fullScriptName.Substring(index + 1, fullScriptName.Length - index - 1);

			if(!Host.Register.Exists(scriptableObjectName)) { return errorLineNumber; }

			Object component = Host.Register.GetComponent(scriptableObjectName);
            IScriptableObject aSO = component as IScriptableObject;
            
            if(aSO == null) { return errorLineNumber; }

            CSharpScriptDefinition aSD = aSO.GetDefinition(scriptName) as CSharpScriptDefinition;

            return aSD == null || errorLineNumber < 0 ? errorLineNumber : 1 + errorLineNumber - aSD.AutoGeneratedLineCount;
        }
        #endregion

        #region Methods : protected
        /// <summary>
        /// Each call builds a new accessor, and nothing is cached here.
        /// </summary>
        protected TagAccess<T> GetTag<T>(String tagName) { return new TagAccess<T>(tagName); }

        protected TagRoAccess<T> GetTagAsRo<T>(String tagName) { return new TagRoAccess<T>(tagName); }
        #endregion

        #region Fields : private : static readonly
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(CSharpScriptBase));
        #endregion
    }
}

using System;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Scripting.JavaScript.Properties;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Scripting.JavaScript
{
    /// <summary>
    /// Runtime object that is visible to scripts under a given name.
    /// </summary>
    public class JsScriptObject : IScriptObject
    {
        string sname;

        /// <summary>
        /// The name by which scripts may access this object.
        /// </summary>
        public string ScriptName
        {
            get { return sname; }
            set { sname = value; }
        }

        /// <summary>
        /// Only stored and returned here. No shown code in this class reads the flag.
        /// </summary>
        bool bRethrowException;

        /// <summary>
        /// Indicates whether this script object will re-throw any exceptions that occur. In some
        /// cases, exceptions are benign and should be ignored, but in other cases script execution
        /// should stop. This property gives the caller the ability to control this behavior on a
        /// per-object basis.
        /// </summary>
        public bool RethrowException
        {
            get { return bRethrowException; }
            set { bRethrowException = value; }
        }

        /// <summary>
        /// Invoke always throws NotSupportedException, whatever the arguments. A script that calls
        /// this object directly gets the unreachable-component message instead of a result.
        /// </summary>
        public object Invoke( params object[] args )
        {
            throw new NotSupportedException( Resources.Line0ComponentIsUnreachableWithinThisScript );
        }
    }
}

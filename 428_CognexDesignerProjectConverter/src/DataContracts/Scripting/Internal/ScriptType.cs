using System;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Functions;

namespace Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal
{
    /// <summary>
    /// Describes the Type of a Script.
    /// </summary>
    public enum ScriptType
    {
        /// <summary>
        /// Undefined script type.
        /// </summary>
        Undefined,

        /// <summary>
        /// User defined script type.
        /// </summary>
        UserScript,

        /// <summary>
        /// Application script type.
        /// </summary>
        ApplicationScript,

        /// <summary>
        /// Data change script type.
        /// </summary>
        DataChangeScript,
        
        /// <summary>
        /// Key press script type.
        /// </summary>
        KeyPressScript
    }
}

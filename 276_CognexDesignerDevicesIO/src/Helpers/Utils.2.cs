using System.Diagnostics.CodeAnalysis;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using SLScriptService = Cognex.Designer.Scripting.CSharp.Internal.CSharpScriptService; // the service registered as "ScriptService" (as 266's CSharpScriptDefinition reads it)
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.ServiceLocator;
using Newtonsoft.Json;

namespace Cognex.Designer.Devices.IO.Helpers
{
    /// <summary>
    ///   Utility class with some snippets of code to used over the project.
    /// </summary>
    public abstract class Utils
    {
        #region Static members

        /// <summary>
        ///   Returns a reference to the UserScriptItem component
        ///   with the Id specified as a parameter.
        /// </summary>
        /// <returns>The user script.</returns>
        /// <param name="scriptId">Script identifier.</param>
        public static UserScriptItem FindUserScript(string scriptId)
        {
            // The registry may hold no script service, or a component of another type under this
            // key; the "as" cast turns both cases into null, so the method returns null instead of
            // throwing.
            SLScriptService scriptService = Host.Register.GetComponent(Constants.KScriptService) as SLScriptService;
            if (scriptService == null)
                return null;

            // Scripts are looked up only under the scripts folder child, never anywhere else in
            // the service.
            ScriptContainer scripts = scriptService.GetChild(ServicesConstants.KScriptsFolder) as ScriptContainer;
            if (scripts == null)
                return null;

            // A missing id or a child that is not a user script gives null.
            return scripts.GetChild(scriptId) as UserScriptItem;
        }

        #endregion
    }
}

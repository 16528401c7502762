namespace Cognex.Designer.Scripting.IDE.Internal.Search
{
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    using Cognex.Designer.Core;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.Internal.Search;
    using Cognex.Designer.Scripting.Internal;

    /// <summary>
    /// Provides the building blocks for all script error search implementations.
    /// </summary>
    /// <typeparam name="T">Which type of script to search for.</typeparam>
    public abstract class ScriptErrorSearcher<T> : SystemSearcher<IScriptableObject>
        where T : class, IScriptDefinition
    {
        /// <summary>
        /// Finds script errors matching the given script definition.
        /// </summary>
        /// <param name="scriptDefinition">The script definition to match.</param>
        /// <param name="scriptObject">The compiled script.</param>
        /// <param name="path">The path to this script.</param>
        /// <param name="owner">The owner of the script in question.</param>
        /// <returns>An enumeration of matching script errors.</returns>
        protected abstract IEnumerable<ErrorInformation> FindScriptCompileErrors(T scriptDefinition, IScriptObject scriptObject, string path, IScriptableObject owner);

        /// <summary>
        /// Finds errors in the given system.
        /// </summary>
        /// <param name="scriptableObject">The scriptable object to analyze.</param>
        /// <returns>Errors in the given system.</returns>
        public override ErrorInformation[] FindErrors(IScriptableObject scriptableObject)
        {
            var scriptableObj = scriptableObject as IScriptableObject;

            // A null object, or one with no script points, yields an empty array, never null.
            if (scriptableObj == null || scriptableObj.ScriptPoints == null)
            {
                return new ErrorInformation[0];
            }

            return this.FindErrorsInScriptableObject(scriptableObj);
        }

        /// <summary>
        /// Finds any scripts that have problems using the given filter in the given system.
        /// </summary>
        /// <param name="scriptableObject">Provides the script system to check.</param>
        /// <param name="filter">The filter to check.</param>
        /// <returns>Resources that have been potentially affected by the filter in the given system.</returns>
        public override TagSearchReference[] FindWithFilter(IScriptableObject scriptableObject, Regex filter)
        {
            return new TagSearchReference[0];
        }

        /// <summary>
        /// Collects compile errors from every script point, in the order of the points.
        /// </summary>
        private ErrorInformation[] FindErrorsInScriptableObject(IScriptableObject scriptableObj)
        {
            var scriptPoints = scriptableObj.ScriptPoints;
            
            if (scriptPoints == null)
            {
                return new ErrorInformation[0];
            }

            List<ErrorInformation> errors = new List<ErrorInformation>();

            // Points whose definition is not a T are skipped, so each subclass sees only its own
            // kind of script.
            for (int i = 0; i < scriptPoints.Length; i++)
            {
                ScriptablePoint sp = scriptPoints[i];
                var script = scriptableObj.GetScript(sp.Id);

                var definition = scriptableObj.GetDefinition(sp.Id) as T;
                if (definition != null)
                {
                    // The path is the handle name and the point id joined by a dot, e.g. handle
                    // "Tool1" and id "Run" give "Tool1.Run". The cast requires every object
                    // searched here to also be an IApplicationComponent, or it throws.
                    string path = ((IApplicationComponent)scriptableObj).Handle.Name + "." + sp.Id;
                    errors.AddRange(this.FindScriptCompileErrors(definition, script, path, scriptableObj));
                }
            }

            return errors.ToArray();
        }
    }
}

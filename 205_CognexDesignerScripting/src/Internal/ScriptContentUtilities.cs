/*
 * Copies script definitions between a scriptable component and a project content map that is keyed
 * by "Scripts". FillScripts builds a dictionary from script point Id to definition and stores it
 * under that key. ApplyScripts reads that dictionary back and attaches each definition to the
 * component under its key. Both methods do nothing for components that are not IScriptableObject,
 * and both throw NotSupportedException when the content's map is null.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Cognex.Designer.Core;

namespace Cognex.Designer.Scripting.Internal
{
    /// <summary>
    /// Helper class for scriptable objects.
    /// </summary>
    public class ScriptContentUtilities
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptContentUtilities"/> class.
        /// </summary>
        public ScriptContentUtilities()
        {
        }

        /// <summary>
        /// Applies the scripts.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="content">The content.</param>
        /// <param name="compileScripts">unused.</param>
        public static void ApplyScripts(IProjectComponent component, ProjectContent content, bool compileScripts = true)
        {
            // Components that are not scriptable carry no scripts, so the content is left
            // untouched.
            var scriptable = component as IScriptableObject;
            if (scriptable == null)
            {
                return;
            }

            var contents = content.Content;
            if (contents == null)
            {
                throw new NotSupportedException(StringResources.ProjectIOContentNullMessage);
            }

            // A missing "Scripts" entry leaves the component unchanged, and so does an entry that
            // is not a Dictionary<string, object>.
            if (contents.ContainsKey("Scripts"))
            {
                var contentScripts = contents["Scripts"] as Dictionary<string, object>;
                if (contentScripts == null)
                {
                    return;
                }

                foreach (var contentScript in contentScripts)
                {
                    IScriptObject contentScriptObject = null;
                    // Values that are not IScriptDefinition are skipped, so only definitions get
                    // attached.
                    var definition = contentScript.Value as IScriptDefinition;
                    if (definition != null)
                    {
                        scriptable.AttachScript(contentScript.Key, contentScriptObject, definition);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the scripts.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="content">The content.</param>
        public static void FillScripts(IProjectComponent component, ProjectContent content)
        {
            var scriptable = component as IScriptableObject;
            if (scriptable == null)
            {
                return;
            }

            // With null ScriptPoints nothing is written, not even an empty "Scripts" entry.
            if (scriptable.ScriptPoints != null)
            {
                var accessor = content.Content;
                if (accessor == null)
                {
                    throw new NotSupportedException(StringResources.ProjectIOContentNullMessage);
                }

                var dict = new Dictionary<string, object>();
                // Null script points are filtered out, and points whose GetDefinition returns null
                // are left out of the map.
                foreach (var id in scriptable.ScriptPoints.Where(sp => sp != null))
                {
                    IScriptDefinition scriptDefinition = scriptable.GetDefinition(id.Id);
                    if (scriptDefinition != null)
                    {
                        // Dictionary.Add throws ArgumentException if two script points share an
                        // Id.
                        dict.Add(id.Id, scriptDefinition);
                    }
                }

                accessor.Add("Scripts", dict);
            }
        }
    }
}

namespace Cognex.Designer.Scripting
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using Cognex.Designer.Core;

    using Cognex.Services.Server.Scripting;

    /// <summary>
    /// A collection of convience methods for dealing with the data
    /// provided by the ScriptingService content.
    /// </summary>
    public class ScriptContentUtilities
    {
        #region methods
        /// <summary>
        /// Attempts to retrieve the script objects attached to a component from the provided ProjectContent.
        /// </summary>
        /// <param name="component">The component to provide script objects.</param>
        /// <param name="content">The ProjectContent from the ScriptingService.</param>
        public static void FillScripts(IProjectComponent component, Cognex.Designer.Core.ProjectContent content)
        {
            var scriptableComponenet = component as IScriptableObject;
            // Components that are not scriptable, or that expose no points, add nothing to the
            // content.
            if (scriptableComponenet == null || scriptableComponenet.ScriptPoints == null)
            {
                return;
            }

            Dictionary<string, object> scriptObjects = content.Content;
            if (scriptObjects == null)
            {
                // Unlike a non-scriptable component, content without a dictionary is rejected
                // rather than skipped.
                throw new NotSupportedException();
            }

            Dictionary<string, object> inner = new Dictionary<string, object>();

            // Null points are skipped and points without a definition are left out, so the inner
            // dictionary may be empty. Duplicate point ids make Add throw.
            foreach (ScriptablePoint sp in scriptableComponenet.ScriptPoints.Where(sp => sp != null))
            {
                IScriptDefinition def = scriptableComponenet.GetDefinition(sp.Id);
                if (def != null)
                {
                    inner.Add(sp.Id, def);
                }
            }

            // Add throws ArgumentException if the key is already present, so the same content can
            // be filled only once.
            scriptObjects.Add(ScriptingConstants.ScriptPointsDictionaryKey, inner);
        }
        #endregion methods
    }
}

/*
 * Converts web elements and web pages between live project components and stored ProjectContent,
 * and is exported through MEF as an IProjectContentFactory. ToContent writes properties, then
 * bindings, then scripts; CreateInstance creates the component, renames the stored property keys
 * that PropertyNameMapper lists for the content type, then applies properties, bindings and
 * scripts.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Scripting.Internal;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.WebHMI.Controls
{
    [Export(typeof(IProjectContentFactory))]
    internal class WebElementFactory : IProjectContentFactory
    {
        public bool CanCreate(Type type)
        {
            if (type.IsSubType(typeof(IWebElement)))
            {
                return true;
            }

            if (type.IsSubType(typeof(WebPage)))
            {
                return true;
            }

            return false;
        }

        public ProjectContent ToContent(IProjectComponent component, ILargeObjectTable largeObjects)
        {
            var projectContent = ProjectContentUtilities.CreateProjectContent(component);

            ProjectContentUtilities.FillProperties(component, projectContent, largeObjects);

            ProjectContentUtilities.FillBindings(component, projectContent);
            ScriptContentUtilities.FillScripts(component, projectContent);

            return projectContent;
        }

        public IProjectComponent CreateInstance(ProjectContent content, ILargeObjectTable largeObjects)
        {
            IProjectComponent createdcomponent = ProjectContentUtilities.CreateProjectComponent(content);

            // Only content types found in the mapping table go through the rename loop; for any
            // other type the stored keys are applied unchanged.
            if (PropertyNameMapper.ControlChanged(content.ContentTypeId))
            {
                //=== Foreach key that corresponds to a property that needs to be updated...
                //=== Grab the propety, create a new one with the new name and value.
                //== then remove the old one. Trust me this works.
                foreach (string key in content.Content.Keys.Where(key => PropertyNameMapper.ControlPropertyChanged(content.ContentTypeId, key)).ToArray())
                {
                    // The new name is the first matching mapping, so a Table key "Parameters"
                    // becomes only "Parameter1"; the keys were copied with ToArray so the
                    // collection can change inside the loop.
                    content.Content.Add(PropertyNameMapper.NewPropertyName(content.ContentTypeId, key), content.Content[key]);
                    content.Content.Remove(key);
                }
            }

            // The keys must be renamed before this call so that stored values land on the new
            // property names.
            ProjectContentUtilities.ApplyProperties(createdcomponent, content, largeObjects);
            ProjectContentUtilities.ApplyBindings(createdcomponent, content);
            ScriptContentUtilities.ApplyScripts(createdcomponent, content, false);
            return createdcomponent;
        }
    }
}

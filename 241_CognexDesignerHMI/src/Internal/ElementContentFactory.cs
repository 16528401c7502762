// The HMI's project content factory (no part held it; Initialization registers it): saves and restores the
// HMI elements (pages and their controls) with their properties, bindings and scripts, as the other parts'
// factories do for their components.
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.HMI.Internal
{
    internal class ElementContentFactory : IProjectContentFactory
    {
        public bool CanCreate(Type type)
        {
            return TypeHelper.IsSubType(type, typeof(IElement));
        }

        public IProjectComponent CreateInstance(ProjectContent content, ILargeObjectTable largeObjects = null)
        {
            // Properties and bindings first, then the scripts, which may read them.
            var component = ProjectContentUtilities.CreateProjectComponent(content);
            ProjectContentUtilities.ApplyProperties(component, content, largeObjects);
            ProjectContentUtilities.ApplyBindings(component, content);
            ScriptContentUtilities.ApplyScripts(component, content, false);
            return component;
        }

        public ProjectContent ToContent(IProjectComponent component, ILargeObjectTable largeObjects = null)
        {
            var content = ProjectContentUtilities.CreateProjectContent(component);
            ProjectContentUtilities.FillProperties(component, content, largeObjects);
            ProjectContentUtilities.FillBindings(component, content);
            ScriptContentUtilities.FillScripts(component, content);
            return content;
        }
    }
}

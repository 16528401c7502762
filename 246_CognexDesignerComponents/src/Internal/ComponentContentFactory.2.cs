/*
 * Converts between saved project content and live user components. CanCreate accepts any type that
 * derives from IUserComponent. CreateInstance builds the component and restores its properties,
 * bindings and scripts from the content. ToContent does the reverse, writing a component's
 * properties, bindings and scripts into new content. The Initialization class registers this
 * factory at startup.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Scripting.Internal;
using System;

namespace Cognex.Designer.Components.Internal
{
    class ComponentContentFactory : IProjectContentFactory
    {
        public bool CanCreate(Type type)
        {
            return TypeHelper.IsSubType(type, typeof(IUserComponent));
        }

        public IProjectComponent CreateInstance(ProjectContent content, ILargeObjectTable largeObjects = null)
        {
            var component = ProjectContentUtilities.CreateProjectComponent(content);
            ProjectContentUtilities.ApplyProperties(component, content, largeObjects);
            ProjectContentUtilities.ApplyBindings(component, content);
            ScriptContentUtilities.ApplyScripts(component, content, false);

            // Init runs only after properties, bindings and scripts are applied, so an Init
            // override sees the restored values; components that are not IUserComponent skip it.
            var userComponent = component as IUserComponent;
            if (userComponent != null)
            {
                userComponent.Init();
            }

            return component;
        }

        public ProjectContent ToContent(IProjectComponent component, ILargeObjectTable largeObjects = null)
        {
            var content = (ProjectContent)ProjectContentUtilities.CreateProjectContent(component);
            ProjectContentUtilities.FillProperties(component, content, largeObjects);
            ProjectContentUtilities.FillBindings(component, content);
            ScriptContentUtilities.FillScripts(component, content);

            return content;
        }
    }
}

/*
 * Fallback project factory, exported as IProjectContentFactory, that accepts every type and maps a
 * component to and from ProjectContent through the ProjectContentUtilities helpers.
 */
using System;
using System.Composition;

using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Core.Project.Internal
{
    [Export(typeof(IProjectContentFactory))]
    public class DefaultProjectFactory : IProjectContentFactory
    {
        public bool CanCreate(Type type)
        {
            return true;
        }

        public ProjectContent ToContent(IProjectComponent component, ILargeObjectTable largeObjects = null)
        {
            var content = ProjectContentUtilities.CreateProjectContent(component);
            // Properties are filled after the content is created, and large values go through the
            // given table.
            ProjectContentUtilities.FillProperties(component, content, largeObjects);
            return content;
        }

        public IProjectComponent CreateInstance(ProjectContent content, ILargeObjectTable largeObjects = null)
        {
            // The component is built first, so that ApplyProperties has an instance to write into.
            var instance = ProjectContentUtilities.CreateProjectComponent(content);

            ProjectContentUtilities.ApplyProperties(instance, content, largeObjects);

            return instance;
        }
    }
}

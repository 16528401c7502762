using System;

namespace Cognex.Designer.Core.Project
{
    /// <summary>
    /// Turns project components into the content stored in a project file, and back.
    /// </summary>
    public interface IProjectContentFactory
    {
        bool CanCreate(Type type);

        ProjectContent ToContent(IProjectComponent component, ILargeObjectTable externalObjects = null);

        IProjectComponent CreateInstance(ProjectContent content, ILargeObjectTable externalObjects = null);
    }
}

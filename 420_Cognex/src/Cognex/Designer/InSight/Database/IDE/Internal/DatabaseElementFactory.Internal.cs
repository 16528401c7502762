using System;
using System.Linq;

using System.Runtime.CompilerServices;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;

namespace Cognex.Designer.InSight.Database.IDE.Internal
{
    /// <summary>
    /// Implementation of factory for Database element
    /// </summary>
    [Export(typeof(IProjectContentFactory))]
    public class DatabaseElementFactory : IProjectContentFactory
    {
        /// <summary>
        /// Checks whether the factory can create DatabaseElement of requested type
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanCreate(Type type)
        {
            // Exact type match only, so subclasses of the SQL Server database are not claimed by this
            // factory.
            return type == typeof(Cognex.Designer.Database.Services.Internal.SqlServerDatabase);
        }

        /// <summary>
        /// Creates project content for DatabaseElement component
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectContent ToContent(IProjectComponent component, ILargeObjectTable largeObjects)
        {
            ProjectContent content;

            // The content must exist before properties and bindings can be written into it.
            content = (ProjectContent)ProjectContentUtilities.CreateProjectContent(component);

            ProjectContentUtilities.FillProperties(component, content, largeObjects);
            // Bindings are stored after properties, mirroring the order used when loading.
            ProjectContentUtilities.FillBindings(component, content);

            return content;
        }

        /// <summary>
        /// Creates DatabaseElement component with values filled from project content
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IProjectComponent CreateInstance(ProjectContent content, ILargeObjectTable largeObjects)
        {
            var component = ProjectContentUtilities.CreateProjectComponent(content);

            // Properties are applied before bindings so that bindings act on an already configured
            // component.
            ProjectContentUtilities.ApplyProperties(component, content, largeObjects);
            ProjectContentUtilities.ApplyBindings(component, content);

            // The name is taken from the content path, which overrides any name restored with the
            // properties.
            component.Name = content.ContentPath;

            return component;
        }
    }
}

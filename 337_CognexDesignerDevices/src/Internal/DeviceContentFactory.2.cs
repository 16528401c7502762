using System;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Logging.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Internal;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Devices.Internal
{
    /// <summary>
    /// Represents a device project content factory.
    /// </summary>
    [Export(typeof(IProjectContentFactory))]
    internal class DeviceContentFactory : IProjectContentFactory
    {
        /// <summary>
        /// Checks whether an object can be created based on its type.
        /// </summary>
        /// <param name="type">Object type.</param>
        /// <returns>True if device can be created.</returns>
        public bool CanCreate(Type type)
        {
            // Any type implementing IDevice is accepted, so all device drivers share this one
            // factory.
            return (TypeHelper.IsSubType(type, typeof(IDevice)));
        }

        /// <summary>
        /// Transform a device project component instance into a <see cref="ProjectContent"/> instance.
        /// </summary>
        /// <param name="component">Device project component.</param>
        /// <param name="largeObjects">The project large object table.</param>
        /// <returns>Returns <see cref="ProjectContent"/>.</returns>
        public ProjectContent ToContent(IProjectComponent component, ILargeObjectTable largeObjects = null)
        {
            // The content is created first, then filled with properties, bindings and scripts;
            // each fill writes into that same content, and large property values may go into the
            // large object table.
            ProjectContent content = ProjectContentUtilities.CreateProjectContent(component);
            ProjectContentUtilities.FillProperties(component, content, largeObjects);
            ProjectContentUtilities.FillBindings(component, content);
            ScriptContentUtilities.FillScripts(component, content);
            return content;
        }

        /// <summary>
        /// Create a device component instance from the specified content.
        /// </summary>
        /// <param name="content">The content to use for initializing the device.</param>
        /// <param name="largeObjects">The project large object table.</param>
        /// <returns>Device project component instance.</returns>
        public IProjectComponent CreateInstance(ProjectContent content, ILargeObjectTable largeObjects = null)
        {
            // The component must exist before properties, bindings and scripts are applied to it.
            // Properties are applied before bindings, so bindings act on a device that already has
            // its saved values.
            IProjectComponent device = ProjectContentUtilities.CreateProjectComponent(content);
            ProjectContentUtilities.ApplyProperties(device, content, largeObjects);
            ProjectContentUtilities.ApplyBindings(device, content);
            // The false flag is passed to the script apply step; its meaning lies in
            // ScriptContentUtilities.
            ScriptContentUtilities.ApplyScripts(device, content, false);
            return device;
        }
    }
}

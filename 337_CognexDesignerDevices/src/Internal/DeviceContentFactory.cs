/*
 * Turns device components into ProjectContent and back, for any type that TypeHelper reports as a
 * subtype of IDevice. Both directions run the same steps in mirrored order: the component itself,
 * then its properties with the optional large-object table, then its bindings, then its scripts.
 */
using System;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Devices.Internal
{
    [Export(typeof(IProjectContentFactory))]
    class DeviceContentFactory : IProjectContentFactory
    {
        public bool CanCreate(Type type)
        {
            return TypeHelper.IsSubType(type, typeof(IDevice));
        }

        public ProjectContent ToContent(IProjectComponent component, ILargeObjectTable largeObjects = null)
        {
            var content = ProjectContentUtilities.CreateProjectContent(component);
            ProjectContentUtilities.FillProperties(component, content, largeObjects);
            ProjectContentUtilities.FillBindings(component, content);
            ScriptContentUtilities.FillScripts(component, content);
            return content;
        }

        public IProjectComponent CreateInstance(ProjectContent content, ILargeObjectTable largeObjects = null)
        {
            // The instance has to exist before properties, bindings and scripts can be applied to
            // it.
            var device = ProjectContentUtilities.CreateProjectComponent(content);
            ProjectContentUtilities.ApplyProperties(device, content, largeObjects);
            ProjectContentUtilities.ApplyBindings(device, content);
            // The false flag goes to ApplyScripts unchanged; ToContent passes no counterpart flag
            // to FillScripts.
            ScriptContentUtilities.ApplyScripts(device, content, false);
            return device;
        }
    }
}

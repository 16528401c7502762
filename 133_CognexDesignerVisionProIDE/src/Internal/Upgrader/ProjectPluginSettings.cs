/*
 * Plain data holders: a project's list of plugins, each with an enabled flag, name and target API.
 */
using System.Collections.Generic;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    public class ProjectPluginSettings
    {

        public List<Plugin> Plugins;
    }


    public class Plugin
    {
        public bool IsEnabled;

        public string Name;

        public string TargetApi;
    }
}

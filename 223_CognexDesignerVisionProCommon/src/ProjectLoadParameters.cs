/*
 * Holds the settings for loading a project and moves them to and from an IStartupInfo store.
 * CreateFromStartupInfo reads them out, and InjectSettingsIntoStartupInfo writes them back under
 * the same keys. The two flags travel as bare keys, so the presence of a key, not its value, means
 * true.
 */
using System;
using System.Collections.Generic;

using Cognex.Designer.Core;

namespace Cognex.Designer.VisionPro.Common
{
    public class ProjectLoadParameters
    {
        /// <summary>
        /// Only the path and the two flags are set here. The plugin folder, password and plugin
        /// list start unset or empty and are filled in afterwards.
        /// </summary>
        public ProjectLoadParameters(string projectPath, bool isBlankProject, bool isNewProjectType)
        {
            this.ProjectPath     = projectPath;
            this.IsBlankProject  = isBlankProject;
            this.IsNewProjectType = isNewProjectType;
        }

        public string? AddPluginFolder { get; set; }

        public bool IsBlankProject { get; set; }

        public bool IsNewProjectType { get; set; }

        /// <summary>
        /// Gets the list of new project plugins.
        /// </summary>
        public IList<string> NewProjectPlugins { get; } = new List<string>();

        public string? Password { get; set; }

        public string ProjectPath { get; set; }

        public static ProjectLoadParameters CreateFromStartupInfo(IStartupInfo startupInfo)
        {
            // The project path is the one required setting. Without it no instance is built and an
            // ArgumentException is thrown.
            if(!startupInfo.Exists(StartupInfoSettings.ProjectPath))
            {
                throw new ArgumentException($"{nameof(startupInfo)} does not contain information about project path");
            }

            // Each flag is true whenever its key exists, whatever value is stored under it.
            var result = new ProjectLoadParameters(startupInfo.Get(StartupInfoSettings.ProjectPath),
                                                   startupInfo.Exists(StartupInfoSettings.IsBlankProject),
                                                   startupInfo.Exists(StartupInfoSettings.NewProjectTypeCreate));

            if(startupInfo.Exists(StartupInfoSettings.AddPluginFolder))
            {
                result.AddPluginFolder = (string)startupInfo.Get(StartupInfoSettings.AddPluginFolder);
            }

            if(startupInfo.Exists(StartupInfoSettings.Password))
            {
                result.Password = startupInfo.Get(StartupInfoSettings.Password);
            }

            // The plugins arrive as one semicolon-separated string. For example, "A;B" is added to
            // the list as the two entries A and B, in that order.
            if(startupInfo.Exists(StartupInfoSettings.NewProjectPlugins) && startupInfo.Get(StartupInfoSettings.NewProjectPlugins) != null)
            {
                var plugins = ((string)startupInfo.Get(StartupInfoSettings.NewProjectPlugins)).Split(';');

                foreach(var plugin in plugins)
                {
                    result.NewProjectPlugins.Add(plugin);
                }
            }

            return result;
        }

        public void InjectSettingsIntoStartupInfo(IStartupInfo startupInfo)
        {
            // Flags are added with a null value because CreateFromStartupInfo only checks that
            // their keys exist.
            if(this.IsBlankProject)
            {
                startupInfo.Add(StartupInfoSettings.IsBlankProject, null);
            }

            if(this.IsNewProjectType)
            {
                startupInfo.Add(StartupInfoSettings.NewProjectTypeCreate, null);
            }

            startupInfo.Add(StartupInfoSettings.ProjectPath, this.ProjectPath);
            // The password is written even when it is null, unlike AddPluginFolder, which is
            // skipped when null or empty.
            startupInfo.Add(StartupInfoSettings.Password,    this.Password);

            if(!string.IsNullOrEmpty(this.AddPluginFolder))
            {
                startupInfo.Add(StartupInfoSettings.AddPluginFolder, this.AddPluginFolder);
            }
        }
    }
}

/*
 * Converts between project-loading options and a startup key set. CreateFromStartupInfo reads keys
 * into a new instance, and InjectSettingsIntoStartupInfo writes an instance's settings back as
 * keys. Boolean options are carried by whether a key is present, not by its value.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Core;

namespace Cognex.Designer.VisionPro.Common.Internal
{
    public class ProjectLoadParameters
    {
        public ProjectLoadParameters(string projectPath, bool isBlankProject, bool isNewProjectType)
        {
            NewProjectPlugins = new List<string>();
            ProjectPath = projectPath;
            IsBlankProject = isBlankProject;
            IsNewProjectType = isNewProjectType;
        }

        public string AddPluginFolder { get; set; }

        public bool IsBlankProject { get; set; }

        public bool IsNewProjectType { get; set; }

        /// <summary>
        /// Filled only by CreateFromStartupInfo from the blank_project value.
        /// InjectSettingsIntoStartupInfo does not write it back.
        /// </summary>
        public IList<string> NewProjectPlugins { get; }

        public string Password { get; set; }

        public string ProjectPath { get; set; }

        public static ProjectLoadParameters CreateFromStartupInfo(IStartupInfo startupInfo)
        {
            // project_path is the only required key; without it, no instance is created.
            if (startupInfo.Exists(Vocabulary.Words.project_path) == false) 
                throw new ArgumentException("Command line you submitted is invalid");
            
            // Flags come only from whether the key is present, so a blank_project key that holds a
            // plugin list still sets IsBlankProject.
            var startup = new ProjectLoadParameters(startupInfo.Get(Vocabulary.Words.project_path), startupInfo.Exists(Vocabulary.Words.blank_project), startupInfo.Exists(Vocabulary.Words.new_project_type));
            
            if (startupInfo.Exists(Vocabulary.Words.project_password))
                startup.Password = startupInfo.Get(Vocabulary.Words.project_password);

            if (startupInfo.Exists(Vocabulary.Words.add_plugins))
                startup.AddPluginFolder = startupInfo.Get(Vocabulary.Words.add_plugins);

            if (startupInfo.Exists(Vocabulary.Words.blank_project) && startupInfo.Get(Vocabulary.Words.blank_project) != null)
            {
                // Split keeps every piece: "A;B" gives A and B, "A;;B" adds an empty string
                // between them, and "" adds a single empty entry.
                var newPlugins = startupInfo.Get(Vocabulary.Words.blank_project).Split(';');

                for (int i = 0; i < newPlugins.Length; i++)
                {
                    var p = newPlugins[i];

                    startup.NewProjectPlugins.Add(p);
                }
            }

            return startup;
        }

        public void InjectSettingsIntoStartupInfo(IStartupInfo startupInfo)
        {
            if (IsBlankProject)
            {
                // Flags are written as keys with null values, matching how CreateFromStartupInfo
                // tests only their presence.
                startupInfo.Add(Vocabulary.Words.blank_project, null);
            }
            if (IsNewProjectType == true) startupInfo.Add(Vocabulary.Words.new_project_type, null);

            startupInfo.Add(Vocabulary.Words.project_path, ProjectPath);
            // Password is added even when it is null, whereas AddPluginFolder is skipped when null
            // or empty.
            startupInfo.Add(Vocabulary.Words.project_password, Password);

            if (string.IsNullOrEmpty(AddPluginFolder) == false)
                startupInfo.Add(Vocabulary.Words.add_plugins, AddPluginFolder);
        }
    }
}

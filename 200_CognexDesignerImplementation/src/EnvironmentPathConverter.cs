using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;

namespace Cognex.Designer.Implementation
{
    /// <summary>
    /// Converts paths between the stored form, with %NAME% for the process's environment variables
    /// and %PROJECT_PATH% for the open project's folder, and absolute paths.
    /// </summary>
    public class EnvironmentPathConverter : IEnvironmentPathConverter
    {
        private const string ProjectPathName = "PROJECT_PATH";

        private readonly IProjectSource projectSource;

        public EnvironmentPathConverter(IProjectSource projectSource)
        {
            this.projectSource = projectSource;
        }

        /// <summary>
        /// Replaces each %NAME% of a known variable with its value; other text stays as it is.
        /// </summary>
        public virtual string ConvertToAbsoluteFilePath(string pathWithEnvironmentVariable)
        {
            if (string.IsNullOrEmpty(pathWithEnvironmentVariable))
                return pathWithEnvironmentVariable;

            var result = pathWithEnvironmentVariable;
            foreach (var variable in GetAllEnvironmentVariables())
            {
                if (string.IsNullOrEmpty(variable.Value))
                    continue;
                result = Replace(result, "%" + variable.Key + "%", variable.Value);
            }
            return result;
        }

        /// <summary>
        /// Writes a path inside the open project's folder as %PROJECT_PATH%\rest; other paths stay
        /// as they are.
        /// </summary>
        public virtual string ConvertToFilePathWithEnviroment(string absoluteFilePath)
        {
            if (string.IsNullOrEmpty(absoluteFilePath))
                return absoluteFilePath;

            string projectFolder;
            if (!GetAllEnvironmentVariables().TryGetValue(ProjectPathName, out projectFolder) || string.IsNullOrEmpty(projectFolder))
                return absoluteFilePath;

            projectFolder = projectFolder.TrimEnd('\\', '/');
            if (absoluteFilePath.StartsWith(projectFolder, StringComparison.OrdinalIgnoreCase)
                && (absoluteFilePath.Length == projectFolder.Length || absoluteFilePath[projectFolder.Length] == '\\' || absoluteFilePath[projectFolder.Length] == '/'))
            {
                return "%" + ProjectPathName + "%" + absoluteFilePath.Substring(projectFolder.Length);
            }
            return absoluteFilePath;
        }

        /// <summary>
        /// The variables a stored path may name: the process's environment variables and
        /// PROJECT_PATH, the folder of the open project.
        /// </summary>
        protected virtual Dictionary<string, string> GetAllEnvironmentVariables()
        {
            var variables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (DictionaryEntry entry in Environment.GetEnvironmentVariables())
                variables[(string)entry.Key] = (string)entry.Value;

            var projectUri = projectSource?.ProjectPath;
            variables[ProjectPathName] = projectUri != null && projectUri.IsAbsoluteUri
                ? Path.GetDirectoryName(projectUri.LocalPath)
                : HostEnvironment.ProjectPath;
            return variables;
        }

        private static string Replace(string text, string oldValue, string newValue)
        {
            int index = 0;
            while ((index = text.IndexOf(oldValue, index, StringComparison.OrdinalIgnoreCase)) >= 0)
            {
                text = text.Remove(index, oldValue.Length).Insert(index, newValue);
                index += newValue.Length;
            }
            return text;
        }
    }
}

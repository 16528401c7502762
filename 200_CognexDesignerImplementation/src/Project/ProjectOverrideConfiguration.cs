/*
 * Loads configuration override settings once, when the shared instance is built. It looks for the
 * override file in the project's own folder first and falls back to the project's local storage
 * folder. Every line that is not a comment or blank is parsed into a setting. Lines that fail to
 * parse are collected in InvalidLines instead of stopping the load. Enabled is a plain flag that
 * this class stores but never reads.
 */
namespace Cognex.Designer.Implementation.Project {
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using System.Collections.Generic;
    using System.Composition;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Standard implementation of <see cref="IProjectOverrideConfiguration"/>.
    /// </summary>
    [Export(typeof(IProjectOverrideConfiguration))]
    [Shared]
    class ProjectOverrideConfiguration : IProjectOverrideConfiguration {
        private const string OverrideFileName = "override-settings.placeholder";
        private const string OverrideFileMissingMessage = "The configuration override file was not found.";

        private readonly IEnumerable<ConfigOverrideSetting> overrides;
        private bool enabled;
        private IList<string> invalidLines;

        [ImportingConstructor]
        public ProjectOverrideConfiguration(IProjectSource projectSource, IProjectLocalStorage projectLocalStorage) {
            string configFilePath = Path.Combine(projectSource.ProjectPath.LocalPath, OverrideFileName);
            if (!File.Exists(configFilePath))
                configFilePath = Path.Combine(projectLocalStorage.ProjectStoragePath, OverrideFileName);

            // InvalidLines must exist before ReadConfigFile runs, because parsing adds rejected
            // lines to it; assigning it after the read would throw on the first bad line.
            InvalidLines = new List<string>();

            // When the file is absent from both locations, the result is an empty set of overrides
            // rather than an error.
            overrides = File.Exists(configFilePath) ? ReadConfigFile(configFilePath) : Enumerable.Empty<ConfigOverrideSetting>();
        }
           

        public IEnumerable<ConfigOverrideSetting> AllOverrides { get { return overrides; } }
        public bool Enabled { get { return enabled; } set { enabled = value; } }
        public IList<string> InvalidLines { get { return invalidLines; } set { invalidLines = value; } }

        private IEnumerable<ConfigOverrideSetting> ReadConfigFile(string configFilePath) {
            if (!File.Exists(configFilePath))
                throw new FileNotFoundException(OverrideFileMissingMessage);

            var result = new List<ConfigOverrideSetting>();

            foreach (var line in File.ReadLines(configFilePath))
                if (!ConfigOverrideSetting.IsCommentOrWhitespace(line)) {
                    ConfigOverrideSetting config;
                    // Parsing uses the trimmed line, but an invalid line is recorded in its
                    // original, untrimmed form.
                    if (ConfigOverrideSetting.TryParse(line.Trim(), out config))
                        result.Add(config);
                    else
                        InvalidLines.Add(line);
                }

            return result;
        }
    }
}

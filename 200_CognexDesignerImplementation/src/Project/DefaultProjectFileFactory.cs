namespace Cognex.Designer.Implementation.Project {
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Internal.Serialization;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Core.Project.Internal;
    using System;
    using System.Collections.Generic;
    using System.Composition;
    using System.Linq;

    /// <summary>
    /// Shared export, so one factory instance is reused by every importer in the composition
    /// container.
    /// </summary>
    [Shared]
    [Export(typeof(IProjectFileFactory))]
    class DefaultProjectFileFactory : IProjectFileFactory {
        private readonly IRegister register;
        private readonly ISerializer serializer;

        [ImportingConstructor]
        public DefaultProjectFileFactory(IRegister register, ISerializer serializer) {
            this.register = register;
            this.serializer = serializer;
        }

        /// <summary>
        /// Opens an existing project from a file.
        /// </summary>
        /// <param name="filename">The full path of a file to open.</param>
        /// <param name="password">The password used to decrypt the file.</param>
        /// <returns>An object representing the loaded project.</returns>
        public IProject Open(string filename, string password) {
            // Opening passes the default converter, while Create passes null and collects large
            // objects in its own table instead.
            return new ZipProject(serializer, filename, password, LargeObjectConverters.DefaultConverter);
        }

        /// <summary>
        /// Creates a new project object for saving to a file.
        /// </summary>
        /// <param name="filename">The path to save to.</param>
        /// <param name="password">The password to encrypt the file with.</param>
        /// <returns>An object representing the new project.</returns>
        public IWriteableProject Create(string filename, string password) {
            var project = new ZipProject(serializer, filename, password, null);
            // This table fills up as components are converted, and is written out only after every
            // component has been stored.
            var resourceTable = new LargeObjectReferenceTable(LargeObjectConverters.DefaultConverter);
            var errors = new List<Exception>();
            // A failing component does not stop the loop; every failure is collected so all
            // problems are reported together.
            foreach (var component in register.FindComponents(typeof(IProjectComponentRoot)).Cast<IProjectComponentRoot>()) {
                try {
                    if (component is ICustomProjectComponentRoot customRoot) {
                        customRoot.Serialize(project);
                    } else {
                        var content = ProjectContentFactories.ToContent(component, resourceTable, true);

                        // A serializer result that is not a string throws here and is recorded as
                        // a failure for this component.
                        var projectFileContent = (string)serializer.Serialize(content);

                        project.StoreContent(component.Name, projectFileContent);
                    }
                } catch (Exception ex) {
                    errors.Add(new Exception("Failed to store project content for " + component.Name, ex));
                }
            }
            // Throws before any resource data is stored and returns no project, because the
            // content collected so far would be incomplete.
            if (errors.Any()) throw new System.AggregateException("There were issues storing the project as-is. Saving would cause project corruption.", errors);
            foreach (var resource in resourceTable.Values) {
                project.StoreResourceData(resource.Key, resource.Value.Data);
            }
            return project;
        }


        /// <summary>
        /// Read just the project file metadata (without reading out other project content).
        /// </summary>
        /// <param name="filename">The project file name to read from.</param>
        /// <returns>The project file metadata, or null if none was found.</returns>
        public ProjectFileMetaData ReadMetaData(string filename) {
            ProjectFileMetaData result;
            // A false result maps to null, so callers must treat null as "no metadata found".
            if (ZipProject.TryGetProjectFileMetaData(serializer, filename, out result)) {
                return result;
            } else {
                return null;
            }
        }

        /// <summary>
        /// Check whether the given password appears to be correct for the given project file (using file integrity checks).
        /// </summary>
        /// <param name="filename">Filename.</param>
        /// <param name="password">Password.</param>
        public bool CheckPassword(string filename, string password) {
            return Cognex.Designer.Utils.IO.ZipHelper.CheckPassword(filename, password);
        }
    }
}

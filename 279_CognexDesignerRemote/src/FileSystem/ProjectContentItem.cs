using System;
using Cognex.Designer.Remote.Controller;

#nullable enable
namespace Cognex.Designer.Remote.FileSystem
{
    /// <summary>
    /// Represents an object from the local file system. Can be a directory or a file.
    /// </summary>
    public abstract class ProjectContentItem
    {
        /// <summary>
        /// Constructs the instance of the <see cref="ProjectContentItem"/> class. 
        /// </summary>
        /// <param name="fullPath"> The full path. </param>
        /// <param name="projectPath"> The project path. </param>
        protected ProjectContentItem(string fullPath, string projectPath)
        {
            FullPath = fullPath;
            ProjectPath = projectPath;

            // The full path must begin with the project path. The comparison is case-sensitive;
            // otherwise the constructor throws.
            if (!FullPath.StartsWith(projectPath))
                throw new ApplicationException(@"DBL-ERROR: Redesigned method 'GetProjectContentFileName(" + FullPath + @", " + ProjectPath + @")'");
            // E.g. C:\Proj\Images\a.bmp with project C:\Proj gives Images\a.bmp. The root itself
            // gives an empty string.
            RelativePath = GetProjectContentFileName(FullPath, projectPath);
        }

        /// <summary>
        /// Gets the full path.
        /// </summary>
        /// <value> The full path. </value>
        public string FullPath { get; private set; }

        /// <summary>
        /// Gets the relative path.
        /// </summary>
        /// <value> The relative path. </value>

        public string RelativePath { get; }

        public string ProjectPath { get; }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj"> The object to compare with the current object.  </param>
        public override bool Equals(object? obj)
        {
            // Equality uses FullPath only, with an ordinal case-sensitive match. ProjectPath and
            // the concrete type are ignored, so a file and a directory with the same path are
            // equal.
            ProjectContentItem? item = obj as ProjectContentItem;
            if (item == null)
                return false;
            else
                return FullPath.Equals(item.FullPath);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // Kept consistent with Equals, which also depends on FullPath alone.
            if (FullPath == null)
                return 0;
            return FullPath.GetHashCode();
        }

        /// <summary>
        /// Removes the projectPath from the fullPath
        /// </summary>
        /// <param name="fullPath"> The full path. </param>
        /// <param name="projectPath"> The project path. </param>
        private static string GetProjectContentFileName(string fullPath, string projectPath)
        {
            // Replace removes every occurrence of projectPath. Trimming then drops the separators
            // left at either end.
            return fullPath.Replace(projectPath, "").Trim('\\', '/', ' ');
        }
    }
}

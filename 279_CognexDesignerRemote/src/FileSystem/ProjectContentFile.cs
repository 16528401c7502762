using Cognex.Designer.Remote.Controller;

#nullable enable
namespace Cognex.Designer.Remote.FileSystem
{
    /// <summary>
    /// Represents a file on the local file system. 
    /// </summary>
    public class ProjectContentFile : ProjectContentItem
    {
        /// <summary>
        /// Constructs the instance of the <see cref="ProjectContentFile"/> class. 
        /// </summary>
        /// <param name="fullPath"> The full path. </param>
        /// <param name="projectPath"> The project path. </param>
        public ProjectContentFile(string fullPath, string projectPath) : base(fullPath, projectPath)
        { }
    }
}

using System;

namespace Cognex.Designer.Implementation
{
    /// <summary>
    /// Thrown when a project file cannot be opened as it is (a newer or unsupported version, the wrong project type,
    /// missing content); the open actions catch it and show its message.
    /// </summary>
    [Serializable]
    public class ProjectFileException : Exception
    {
        public ProjectFileException(string message)
            : base(message)
        {
        }

        public ProjectFileException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}

using System;

namespace Cognex.Designer.Core.Project
{
    /// <summary>
    /// Thrown when a project file is opened with a password that its check refuses (279's remote project source
    /// throws it; 042's open action catches it and asks the user again). Written from its callers.
    /// </summary>
    public class IncorrectProjectPasswordException : Exception
    {
        public IncorrectProjectPasswordException()
            : base("The project password is not correct.")
        {
        }
    }
}

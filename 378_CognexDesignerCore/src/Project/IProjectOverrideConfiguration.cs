using System.Collections.Generic;

namespace Cognex.Designer.Core.Project
{
    /// <summary>
    /// The settings that override the project's own, and the lines of the override file that could not be read.
    /// </summary>
    public interface IProjectOverrideConfiguration
    {
        bool Enabled { get; set; }

        IList<string> InvalidLines { get; set; }
    }
}

using System.Collections.Generic;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Core.Project
{
    /// <summary>
    /// The settings that override the project's own, and the lines of the override file that could not be read.
    /// </summary>
    public interface IProjectOverrideConfiguration
    {
        IEnumerable<ConfigOverrideSetting> AllOverrides { get; }

        bool Enabled { get; set; }

        IList<string> InvalidLines { get; set; }
    }
}

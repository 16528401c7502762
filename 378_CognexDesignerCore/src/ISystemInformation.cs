using System;
using System.Collections.Generic;
using System.Reflection;

namespace Cognex.Designer.Core
{
    /// <summary>
    /// What the running system offers.
    /// </summary>
    public interface ISystemInformation
    {
        /// <summary>The assemblies whose types the system offers.</summary>
        IEnumerable<Assembly> Assemblies { get; }

        Version ApiVersion { get; }

        string Name { get; }

        /// <summary>The release shown to the user (the application folders' version-specific folder name).</summary>
        string DisplayVersion { get; }

        /// <summary>Tells whether the named feature is available in this installation.</summary>
        bool IsFeatureSupported(string feature);
    }
}

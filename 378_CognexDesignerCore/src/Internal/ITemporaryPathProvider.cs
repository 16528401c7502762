using System;

namespace Cognex.Designer.Core.Internal
{
    public interface ITemporaryPathProvider
    {
        /// <summary>The folder for the application's temporary files.</summary>
        string TempPath { get; }

        /// <summary>The application's folder under the system's temporary folder, which holds TempPath (the web HMI keeps its framework cache there).</summary>
        string RootTempPath { get; }
    }
}

using System;

namespace Cognex.Designer.Remote.Internal
{
    /// <summary>
    /// A project source that can write the current project to another place (the controller's project
    /// source exports itself under it; 045's export-as-runtime action calls it).
    /// </summary>
    public interface IExportableProjectSource
    {
        /// <summary>
        /// Writes the current project to the given location.
        /// </summary>
        void Export(Uri path);
    }
}

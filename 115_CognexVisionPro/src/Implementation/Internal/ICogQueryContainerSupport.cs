using System.IO;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// Defines the interface to check whether <i>CogQuery</i> container file is supported.
    /// </summary> 
    public interface ICogQueryContainerSupport
    {
        /// <summary>
        /// Tests if a given container format is supported.
        /// </summary>
        /// <param name="file">the query container file</param>
        /// <returns><i>true</i> is the query container format is supported</returns>
        bool IsSupported(FileInfo file);
    }
}

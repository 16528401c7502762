/*
 * Declares a provider of temporary locations, exposed as two separate DirectoryInfo getters.
 */
using System.IO;

namespace Cognex.SupportUtility.Services
{
    public interface ITempFileProvider
    {
        DirectoryInfo GetTempDirectory();
        DirectoryInfo GetTempPath();
    }
}

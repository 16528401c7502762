/*
 * Plain data holder for the settings used to initialize a file list view; it has no behavior.
 */
using Cognex.Explorer;

namespace Cognex.InSight.Controls.Internal
{
    public class FileListViewInitializeParams
    {
        public IFileNode JobServerStartDir;
        public ISolmetorDevice InitialSensor;
        public FileListViewMode Mode;
        public int MaxFileNameLength;
        public ISolmetorDeviceEnumerator Sensors;
    }
}

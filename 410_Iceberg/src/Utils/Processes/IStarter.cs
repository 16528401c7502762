using System;
using System.Threading;
using System.Threading.Tasks;
using Iceberg.Data;

namespace Iceberg.Utils.Processes
{
    /// <summary>How an .msi package is run.</summary>
    public class MsiInstallOptions
    {
        /// <summary>The package's properties and feature selection (ADDLOCAL=...).</summary>
        public string Arguments { get; set; }

        /// <summary>The verbose log's file.</summary>
        public string LogPath { get; set; }

        /// <summary>Whether the package is removed rather than installed.</summary>
        public bool Uninstall { get; set; }

        /// <summary>Whether the package's own user interface is shown.</summary>
        public bool ShowMsiUi { get; set; }
    }

    /// <summary>Runs the installers' processes; each run gives the process's exit code (0 is success).</summary>
    public interface IStarter
    {
        Task<int> ExecuteProcessAsync(string fileName, CancellationToken cancellationToken, string arguments);

        Task<int> ExecuteMsiAsync(string msiPath, MsiInstallOptions options, IObserver<Progress> progress, CancellationToken cancellationToken);
    }
}

namespace Cognex.Explorer.Internal
{
    /// <summary>
    /// IP sec Options View definition.
    /// </summary>
    public interface IOptionsIPsecView
    {
        /// <summary>
        /// Full path to IPSec import file.
        /// </summary>
        string ImportIPsecFilePath { get; set; }

        /// <summary>
        /// Gets and sets the textual status display.
        /// </summary>
        string ExportResults { get; set; }

        /// <summary>
        /// Gets and sets the textual status display.
        /// </summary>
        string ImportResults { get; set; }

    }
}

using Iceberg.InstallSource;

namespace Iceberg.Data
{
    /// <summary>One product's installation: whether it succeeded, and which installer from where, so a rollback
    /// can remove it again.</summary>
    public class ProductInstallationResult
    {
        private ProductInstallationResult(bool isSuccessful, string installationPath, InstallationDetails installationDetails)
        {
            IsSuccessful = isSuccessful;
            InstallationPath = installationPath;
            InstallationDetails = installationDetails;
        }

        public bool IsSuccessful { get; }
        public string InstallationPath { get; }
        public InstallationDetails InstallationDetails { get; }

        public static ProductInstallationResult Successful(string installationPath, InstallationDetails details) =>
            new ProductInstallationResult(true, installationPath, details);

        public static ProductInstallationResult Failed(string installationPath, InstallationDetails details) =>
            new ProductInstallationResult(false, installationPath, details);
    }

    /// <summary>The prerequisites' installation: on failure, the names of those left uninstalled.</summary>
    public class PrerequisiteInstallationResult
    {
        private PrerequisiteInstallationResult(bool isSuccessful, string[] missingPrerequisites)
        {
            IsSuccessful = isSuccessful;
            MissingPrerequisites = missingPrerequisites ?? new string[0];
        }

        public bool IsSuccessful { get; }
        public string[] MissingPrerequisites { get; }

        public static PrerequisiteInstallationResult Successful() => new PrerequisiteInstallationResult(true, null);

        public static PrerequisiteInstallationResult Failed(string[] missingPrerequisites) =>
            new PrerequisiteInstallationResult(false, missingPrerequisites);
    }

    /// <summary>A silent (command-line) installation: on failure, its message and the prerequisites left out.</summary>
    public class SilentInstallationResult
    {
        private SilentInstallationResult(bool isSuccessful, string errorMessage, string[] missingPrerequisites)
        {
            IsSuccessful = isSuccessful;
            ErrorMessage = errorMessage;
            MissingPrerequisites = missingPrerequisites ?? new string[0];
        }

        public bool IsSuccessful { get; }
        public string ErrorMessage { get; }
        public string[] MissingPrerequisites { get; }

        public static SilentInstallationResult Successful() => new SilentInstallationResult(true, null, null);

        public static SilentInstallationResult Failed(string errorMessage, string[] missingPrerequisites) =>
            new SilentInstallationResult(false, errorMessage, missingPrerequisites);
    }
}

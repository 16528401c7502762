namespace Iceberg.Data
{
    /// <summary>The installer's pages and steps, the states of its state machine.</summary>
    public enum InstallerState
    {
        Initialize,
        LanguageSelector,
        Prerequisites,
        InstallingPrerequisites,
        Welcome,
        LicenseAgreement,
        SelectComponents,
        NothingToInstall,
        StartInstall,
        InstallationProgress,
        PostInstallers,
        InstallationFinished
    }

    /// <summary>What moves the installer's state machine from one state to the next.</summary>
    public enum InstallerActions
    {
        InitCompleted,
        Next,
        Back,
        PrerequisitesInstalled,
        PrerequisiteInstallationFailed,
        InstallationSuccessful,
        InstallationFailed,
        PostInstallersInstalled
    }

    /// <summary>How an installation run ended, as the last page reports it.</summary>
    public enum InstallationResult
    {
        Success,
        NothingInstalled,
        HasError,
        HasPrerequisiteError,
        Interrupted
    }

    /// <summary>The answer a confirmation box starts on.</summary>
    public enum Decide
    {
        Yes,
        No
    }
}

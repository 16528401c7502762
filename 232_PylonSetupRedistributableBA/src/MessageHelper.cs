namespace Pylon.Setup.Redistributable.BA
{
    using Model.Services;
    using Properties;

    /// <summary>
    /// The progress page's title and subtitle and the cancel question, each for the planned install mode.
    /// </summary>
    internal static class MessageHelper
    {
        public static string GetTitle(IInstallService installService)
        {
            switch (installService.PlannedInstallMode)
            {
                case InstallMode.Modify:
                    return Resources.ProgressPageModifyTitle;
                case InstallMode.Repair:
                    return Resources.ProgressPageRepairTitle;
                case InstallMode.Remove:
                case InstallMode.FullUninstall:
                    return Resources.ProgressPageUninstallTitle;
                default:
                    return Resources.ProgressPageInstallTitle;
            }
        }

        public static string GetSubtitle(IInstallService installService)
        {
            switch (installService.PlannedInstallMode)
            {
                case InstallMode.Modify:
                    return Resources.ProgressPageModifySubtitle;
                case InstallMode.Repair:
                    return Resources.ProgressPageRepairSubtitle;
                case InstallMode.Remove:
                case InstallMode.FullUninstall:
                    return Resources.ProgressPageUninstallSubtitle;
                default:
                    return Resources.ProgressPageInstallSubtitle;
            }
        }

        public static string GetCancelMessage(IInstallService installService)
        {
            switch (installService.PlannedInstallMode)
            {
                case InstallMode.Modify:
                    return Resources.GoodbyeCancelModifyText;
                case InstallMode.Repair:
                    return Resources.GoodbyeCancelRepairText;
                case InstallMode.Remove:
                case InstallMode.FullUninstall:
                    return Resources.GoodbyeCancelUninstallText;
                default:
                    return Resources.GoodbyeCancelInstallText;
            }
        }
    }
}

// Stands in for the explorer's trial licence, which is not in the sources: it always refuses. A trial install
// (InSightOptions.IsTrialInstall) finds no days left and stops as expired; a full install never asks. No key is kept.
namespace Cognex.Explorer
{
    internal static class Demo
    {
        /// <summary>Days left of the trial: none.</summary>
        public static int DaysRemaining
        {
            get { return 0; }
        }

        /// <summary>Whether the trial is enabled: never.</summary>
        public static bool Enabled
        {
            get { return false; }
        }

        /// <summary>The installer's record of the trial's start: nothing is written.</summary>
        public static void WriteInstallString()
        {
        }
    }
}

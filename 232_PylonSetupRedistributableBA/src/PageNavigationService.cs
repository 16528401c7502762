/*
 * Decides which wizard step comes first, next or previous, as a small state machine over
 * PageIndex. A single field holds the current step. GetStartupPageIndex, GetNextPageIndex and
 * GetPreviousPageIndex each overwrite it and return the new value, so the host must call them only
 * when it actually moves. The start step depends on detection results from the install service and
 * on the display and reboot settings; later steps depend on the planned install mode. An install
 * error overrides both the start step and the next step with the error page.
 */
using Pylon.Setup.Model.Services;
using System.Linq;

namespace Pylon.Setup.Redistributable.BA
{
    internal class PageNavigationService
    {
        private readonly ISettingsService settingsService;
        private readonly IInstallService installService;

        /// <summary>
        /// Starts at Empty; GetStartupPageIndex resets it after detection, and the next and
        /// previous methods move it one step at a time.
        /// </summary>
        private PageIndex currentPageIndex;

        public PageNavigationService(ISettingsService settingsService, IInstallService installService)
        {
            this.settingsService = settingsService;
            this.installService = installService;

            currentPageIndex = GetEmptyPageIndex();
        }

        /// <summary>
        /// Leaves the current step unchanged; it only names the placeholder page shown before
        /// detection.
        /// </summary>
        public PageIndex GetEmptyPageIndex()
        {
            return PageIndex.Empty;
        }

        /// <summary>
        /// Checks in priority order: an install error, then reboot mode, then the display mode. For
        /// example, in normal mode a planned Install with the product already installed goes to
        /// FinishNoChanges when the unit sets match, and to Progress when they differ; on a machine
        /// without the product it goes to LicenseAgreement.
        /// </summary>
        public PageIndex GetStartupPageIndex()
        {
            if (installService.IsError)
            {
                currentPageIndex = PageIndex.Error;
                return currentPageIndex;
            }

            // Reboot mode resumes directly on the progress page, skipping the license and folder
            // steps.
            if (settingsService.IsRebootMode)
            {
                currentPageIndex = PageIndex.Progress;
                return currentPageIndex;
            }

            switch (settingsService.StartupDisplayMode)
            {
                case DisplayMode.Normal:
                    // Update, Remove and Repair skip the license and folder steps. Install and
                    // FiltersOnly show the license only when the product is not yet installed. Any
                    // other mode starts at the license.
                    switch (installService.PlannedInstallMode)
                    {
                        case InstallMode.Install:
                        case InstallMode.FiltersOnly:
                            {
                                if (IsAllUnitsInstalled)
                                {                                    
                                    currentPageIndex = PageIndex.FinishNoChanges;
                                    break;
                                }

                                if (installService.IsProductInstalled)
                                {
                                    currentPageIndex = PageIndex.Progress;
                                    break;
                                }

                                currentPageIndex = PageIndex.LicenseAgreement;
                                break;
                            }
                        case InstallMode.Update:
                        case InstallMode.Remove:
                        case InstallMode.Repair:
                            {
                                currentPageIndex = PageIndex.Progress;
                                break;
                            }               
                        default:
                            {
                                currentPageIndex = PageIndex.LicenseAgreement;
                                break;
                            }
                    }
                    break;
                // Minimal mode starts straight on the progress page.
                case DisplayMode.Minimal:
                    {
                        currentPageIndex = PageIndex.Progress;
                        break;
                    }
                default:
                    {
                        currentPageIndex = PageIndex.LicenseAgreement;
                        break;
                    }
            }
            
            return currentPageIndex;
        }

        /// <summary>
        /// True only when the product is installed and the unit ids recorded for the engine's
        /// product variant equal the ids of the units to install, ignoring order but not
        /// duplicates. Recorded {B, A} against planned {A, B} gives true, while {A, A, B} against
        /// {A, B} gives false.
        /// </summary>
        private bool IsAllUnitsInstalled
        {
            get
            {
                if (!installService.IsProductInstalled)
                {
                    return false;
                }
                var variant = installService.SetupEngine.ProductVariant;
                var installedUnitsIds = settingsService.GetInstalledProductUnits(variant);
                var unitsToInstallIds = installService.GetUnitsToInstall().Select(x => x.Id).ToList();

                return installedUnitsIds.OrderBy(x => x).SequenceEqual(unitsToInstallIds.OrderBy(y => y));
            }
        }

        /// <summary>
        /// An error reported by the install service takes precedence over every transition below.
        /// </summary>
        public PageIndex GetNextPageIndex()
        {
            if (installService.IsError)
            {
                currentPageIndex = PageIndex.Error;
                return currentPageIndex;
            }

            switch (currentPageIndex)
            {
                case PageIndex.Empty:
                    {
                        currentPageIndex = PageIndex.LicenseAgreement;
                        break;
                    }
                case PageIndex.LicenseAgreement:
                    {
                        // FiltersOnly skips the folder page and goes straight to Progress; Install
                        // and every other mode go to InstallationFolder.
                        switch (installService.PlannedInstallMode)
                        {
                            case InstallMode.Install:
                            {
                                currentPageIndex = PageIndex.InstallationFolder;
                                break;
                            }
                            case InstallMode.FiltersOnly:
                            {
                                currentPageIndex = PageIndex.Progress;
                                break;
                            }
                            default:
                            {
                                currentPageIndex = PageIndex.InstallationFolder;
                                break;
                            }
                        }
                        break;
                    }               
                case PageIndex.InstallationFolder:
                    {
                        currentPageIndex = PageIndex.Progress;
                        break;
                    }
                case PageIndex.Progress:
                    {
                        currentPageIndex = PageIndex.Finish;
                        break;
                    }                    
                // Any other step, such as Finish, FinishNoChanges or Error, moves to Finish.
                default:
                    {
                        currentPageIndex = PageIndex.Finish;
                        break;
                    }                 
            }
            return currentPageIndex;
        }     

        /// <summary>
        /// Moves one step back without looking at the install mode or errors. LicenseAgreement and
        /// Finish stay where they are, InstallationFolder returns to the license, Progress always
        /// returns to InstallationFolder, and any other step, including Empty and Error, goes to
        /// InstallationFolder.
        /// </summary>
        public PageIndex GetPreviousPageIndex()
        {
            switch (currentPageIndex)
            {
                case PageIndex.LicenseAgreement:
                    {
                        currentPageIndex = PageIndex.LicenseAgreement;
                        break;
                    }
                case PageIndex.InstallationFolder:
                    {
                        currentPageIndex = PageIndex.LicenseAgreement;
                        break;
                    }
                case PageIndex.Progress:
                    {
                        currentPageIndex = PageIndex.InstallationFolder;
                        break;
                    }
                case PageIndex.Finish:
                    {
                        currentPageIndex = PageIndex.Finish;
                        break;
                    }            
                default:
                    {
                        currentPageIndex = PageIndex.InstallationFolder;
                        break;
                    }          
            }
            return currentPageIndex;
        }
    }
}

/*
 * Holds the text the user enters about a problem, together with the chosen application, and
 * combines them with machine details into a ReportManifest. The text fields start as empty
 * strings, so an untouched form gives empty rather than null values. ToManifest stamps the current
 * local time, copies the device's details when one is given, and records the OS version string
 * with the installed UI culture and an architecture string built by GetArchitecture.
 */
using System;
using System.Linq;
using System.Management;
using Cognex.Mvvm;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.ViewModels
{
    public class BugReportInfoViewModel : BaseViewModel
    {
        public BugReportInfoViewModel(DeviceViewModel device, Options options, ConfigurationSettings configSettings)
        {
            CompanyName = "";
            ProjectName = "";
            IssueDescription = "";
            StepsToReproduce = "";
            // The BugAppVersionViewModel constructor enumerates installed software, so that list
            // is collected as soon as this view model is created.
            ApplicationVersion = new BugAppVersionViewModel(device, options, configSettings);
        }

        public BugAppVersionViewModel ApplicationVersion { get; }

        public string CompanyName
        {
            get { return this.GetBaggedField<string>(); }
            set { this.SetBaggedField(value); }
        }

        public string ProjectName
        {
            get { return this.GetBaggedField<string>(); }
            set { this.SetBaggedField(value); }
        }

        public string IssueDescription
        {
            get { return this.GetBaggedField<string>(); }
            set { this.SetBaggedField(value); }
        }

        public string StepsToReproduce
        {
            get { return this.GetBaggedField<string>(); }
            set { this.SetBaggedField(value); }
        }

        public ReportManifest ToManifest(CogNamer.Client.CogNamerDevice device)
        {
            var manifest = new ReportManifest
            {
                Timestamp = DateTime.Now,
                CompanyName = CompanyName,
                ProjectName = ProjectName,
                IssueDescription = IssueDescription,
                StepsToReproduce = StepsToReproduce,
                TargetDevice = device==null?null:new DeviceInfoToSerialize(device),
                Application = this.ApplicationVersion.SelectedApplicationVersion,
                OperatingSystem =
                    $"{Environment.OSVersion.VersionString} ({System.Globalization.CultureInfo.InstalledUICulture})",
                OsArchitecture = GetArchitecture()
            };
            return manifest;
        }

        /// <summary>
        /// Starts from the PROCESSOR_ARCHITECTURE environment variable and, when the WMI query
        /// works, prefixes it with the OS architecture, giving a result such as "64-bit (AMD64)".
        /// </summary>
        private static string GetArchitecture()
        {
            string architecture = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");

            try
            {
                using (var win32Os = new ManagementObjectSearcher("select * from Win32_OperatingSystem"))
                using (var results = win32Os.Get())
                {
                    // First throws when the query returns no objects; that case falls into the
                    // catch, which keeps the environment value unchanged.
                    string osArchitecture = (string) results.OfType<ManagementObject>().First()["OSArchitecture"];
                    architecture = $"{osArchitecture} ({architecture})";
                }
            }
            catch
            {
                // Ignored. The OSArchitecture property is not available in all versions of Windows
            }

            return architecture;
        }
    }
}

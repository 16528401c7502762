/*
 * Holds the text the user enters for a report, along with the application choice, and turns them
 * plus environment details into a ReportManifest. ToManifest reads the properties at the moment it
 * is called, so it must run after the fields are filled in.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Management;
using Cognex.Mvvm;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.ViewModels
{
    public class BugReportInfoViewModel : BaseViewModel
    {
        public BugAppVersionViewModel ApplicationVersion { get; }
    
        public string CompanyName
        {
            get => GetBaggedField<string>();
            set => SetBaggedField(value);
        }

        public string ProjectName
        {
            get => GetBaggedField<string>();
            set => SetBaggedField(value);
        }

        public string IssueDescription
        {
            get => GetBaggedField<string>();
            set => SetBaggedField(value);
        }
        public string StepsToReproduce
        {
            get => GetBaggedField<string>();
            set => SetBaggedField(value);
        }


        /// <summary>
        /// The text fields start as empty strings, so an untouched form puts empty strings in the
        /// manifest rather than nulls.
        /// </summary>
        public BugReportInfoViewModel(DeviceViewModel device, ConfigurationSettings configSettings, string defaultApplication)
        {
            CompanyName = "";
            ProjectName = "";
            IssueDescription = "";
            StepsToReproduce = "";

            ApplicationVersion = new BugAppVersionViewModel(device, configSettings, defaultApplication);
        }

        /// <summary>
        /// Timestamp is local time at the call. OperatingSystem appends the installed UI culture
        /// name, for example a version string followed by (en-US).
        /// </summary>
        public ReportManifest ToManifest(CogNamer.Client.CogNamerDevice device)
        {
            return new ReportManifest
                   {
                       Timestamp = DateTime.Now,

                       CompanyName = CompanyName,
                       ProjectName = ProjectName,
                       IssueDescription = IssueDescription,
                       StepsToReproduce = StepsToReproduce,
                       TargetDevice = device == null ? (DeviceInfoToSerialize?)null : new DeviceInfoToSerialize(device),
                       Application = ApplicationVersion.SelectedApplicationVersion,
                       OperatingSystem = $"{Environment.OSVersion.VersionString} ({CultureInfo.InstalledUICulture})",
                       OsArchitecture = GetArchitecture()
                   };
        }

        /// <summary>
        /// Starts from the PROCESSOR_ARCHITECTURE variable and, if the WMI query succeeds, puts the
        /// OS architecture in front of it: 64-bit with AMD64 gives 64-bit (AMD64). Any WMI failure
        /// is swallowed, and the variable alone, possibly null, is returned.
        /// </summary>
        private static string GetArchitecture()
        {
            var architecture = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");

            try
            {
                using (var search = new ManagementObjectSearcher("select * from Win32_OperatingSystem"))
                using (var results = search.Get())
                {
                    architecture = (string)results.OfType<ManagementObject>().First().GetPropertyValue("OSArchitecture") + " (" + architecture + ")" ;
                }
            }
            catch
            {
                // ignored
            }

            return architecture;
        }
    }
}

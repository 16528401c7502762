/*
 * Builds the list of installed application names the user can pick for the report, and preselects
 * one from a designated name. Installed software is narrowed to entries whose publisher contains
 * the fixed publisher string and whose display name is set, then passed through the configured
 * exclude and include regex-style filters. The distinct names are ordered with names containing
 * "VC" first, then alphabetically. ChooseDefaultApp scores every name against the designated name
 * and selects one only when a single name holds the top score.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Mvvm;
using Cognex.SupportUtility.Actions;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.ViewModels
{
    public class BugAppVersionViewModel : BaseViewModel
    {
        public BugAppVersionViewModel(DeviceViewModel device, Options options, ConfigurationSettings configSettings)
        {
            // A null Publisher is dropped by the ?? false, and the publisher and "VC" Contains
            // checks are case-sensitive.
            var installedInfoList = InstalledSoftwareRetriever.GetListOfInstalledSoftware()
                .Where(app => app.Publisher?.Contains("Cognex") ?? false)
                .Where(app => app.DisplayName != null)
                .Select(app => new Tuple<string, InstalledSoftwareRetriever.Info>(app.DisplayName, app))
                .ToList();

            if (configSettings.AppExcludeFilters != null)
            {
                foreach (var excludeFilter in configSettings.AppExcludeFilters)
                {
                    // A name is removed when it matches any one exclude filter.
                    installedInfoList.RemoveAll(item => excludeFilter.IsMatch(item.Item1));
                }
            }

            if (configSettings.AppIncludeFilters != null)
            {
                foreach (var includeFilter in configSettings.AppIncludeFilters)
                {
                    // Every include filter must match for a name to stay, so with two include
                    // filters a name must match both; an empty filter list keeps everything.
                    installedInfoList.RemoveAll(item => !includeFilter.IsMatch(item.Item1));
                }
            }

            // Ordering on the bool descending puts true first; for example, "App B", "VC Tool" and
            // "App A" become "VC Tool", "App A", "App B".
            var applicationListToDisplayInUi = 
                        from name in installedInfoList.Select(a => a.Item1).Distinct()
                        let isVisionProApplication = name.Contains("VC")
                        orderby isVisionProApplication descending, name
                        select name;

            InstalledApplications = applicationListToDisplayInUi.ToArray();
            // Scoring runs over the same ordered distinct names that are shown, so the preselected
            // value is always one of the listed entries.
            ChooseDefaultApp(applicationListToDisplayInUi.ToArray(), options.DesignatedApplication);

        }

        public IEnumerable<string> InstalledApplications { get; set; }

        public string SelectedApplicationVersion
        {
            get
            {
                return this.GetBaggedField<string>();
            }
            set
            {
                this.SetBaggedField(value);
            }
        }

        /// <summary>
        /// Pick an application based on the option passed through the command line
        /// </summary>
        private void ChooseDefaultApp(string[] appNameList, string requestedDefaultApp)
        {
            // With no designated name the selection stays unset, leaving
            // SelectedApplicationVersion at its default.
            if (requestedDefaultApp == null)
            {
                return;
            }
            var appListWithScore = from appName in appNameList
                                   let score = ScoreApplication(requestedDefaultApp, appName)
                                   select new { appName, score };
            // Zero scores are dropped, the rest are grouped by score, and groups are sorted
            // highest first, so the first group holds all names tied for the best score.
            var orderedScores = from appInfo in appListWithScore
                                where appInfo.score > 0
                                group appInfo.appName by appInfo.score into theGroups
                                orderby theGroups.Key descending
                                select theGroups;

            var firstGroup = orderedScores.FirstOrDefault()?.ToArray();
            // A tie leaves nothing selected; for example, the designated name "vc" against "VC
            // Tool" and "VC Explorer" gives 1000 to both, so neither is chosen.
            if (firstGroup != null && firstGroup.Length == 1)
            {
                // There is a single best application based on the designated name
                SelectedApplicationVersion = firstGroup.FirstOrDefault();
            }
        }
  
        /// <summary>
        /// The tests run from strictest to loosest and the first hit wins: exact match 1,000,000,
        /// case-insensitive equality 100,000, case-sensitive substring 10,000, and case-insensitive
        /// substring 1,000. For example, "VC Tool" requested against "VC Tool" and "VC Tool Pro"
        /// scores 1,000,000 versus 10,000, so "VC Tool" is picked.
        /// </summary>
        private int ScoreApplication(string requestedDefaultApp, string displayName)
        {
            string appSpec = requestedDefaultApp;
            if (StringComparer.InvariantCulture.Compare(displayName, appSpec) == 0)
            {
                return 1000000;
            }

            if (StringComparer.InvariantCultureIgnoreCase.Compare(displayName, appSpec) == 0)
            {
                return 100000;
            }

            if (displayName.IndexOf(appSpec, StringComparison.CurrentCulture) >= 0)
            {
                return 10000;
            }

            if (displayName.IndexOf(appSpec, StringComparison.CurrentCultureIgnoreCase) >= 0)
            {
                return 1000;
            }

            return 0;
        }
    }
}

/*
 * Builds the list of installed application names a report can refer to, and preselects one that
 * matches a requested default. Entries from the installed-software retriever are kept only if
 * their publisher contains the fixed vendor text and they have a display name. The configured
 * exclude and include regular expressions then prune that list. The remaining distinct names are
 * sorted and scored against the requested default, and a name is selected only when it alone has
 * the best score.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Cognex.Mvvm;
using Cognex.SupportUtility.Actions;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.ViewModels
{
    public class BugAppVersionViewModel : BaseViewModel
    {
        public IEnumerable<string> InstalledApplications { get; set; }

        public string SelectedApplicationVersion
        {
            get => GetBaggedField<string>();
            set => SetBaggedField(value);
        }

        public BugAppVersionViewModel(DeviceViewModel device, ConfigurationSettings configSettings, string defaultApplication)
        {
            // grab the list of installed apps and reduce them to app names
            var appNames = InstalledSoftwareRetriever.GetListOfInstalledSoftware()
                              .Where(app => app.Publisher?.Contains("Cognex")?? false)
                              .Where(app => app.DisplayName != null)
                              .Select(app => (appName:app.DisplayName, app))
                              .ToList();

            // now remove anything that matches an exlude filter
            // and exclude anything that doesn't match an include filter
            if (configSettings.AppExcludeFilters != null)
            {
                foreach (Regex excludeFilter in configSettings.AppExcludeFilters)
                {
                    // Every exclude filter is applied, so a name that matches any one of them is
                    // dropped.
                    appNames.RemoveAll(item => excludeFilter.IsMatch(item.appName));
                }
            }

            if (configSettings.AppIncludeFilters != null)
            {
                foreach (Regex includeFilter in configSettings.AppIncludeFilters)
                {
                    // Include filters combine as AND: a name survives only if it matches every
                    // include filter, not just one.
                    appNames.RemoveAll(item => !includeFilter.IsMatch(item.appName));
                }
            }

            // finally, convert to a list and sort them so VC++ entries
            // appear before everything else and alphabetical order is
            // maintained
            string[] appNameAndVersion = appNames
                                     .Select(a => a.appName)
                                     .Distinct()
                                     .OrderByDescending(name => name.Contains("VC"))
                                     .ThenBy(name => name).ToArray();

            InstalledApplications = appNameAndVersion;

            ChooseDefaultApp(appNameAndVersion, defaultApplication);
        }

        private void ChooseDefaultApp(string[] appNameList, string requestedDefaultApp)
        {
            // With no requested default, SelectedApplicationVersion stays unset.
            if (requestedDefaultApp == null)
            {
                return;
            }



            // The names are already distinct, so a tie in the top group is always between
            // different names. With requested Foo, the name Foo scores 1,000,000, foo scores
            // 100,000, Foo Tools scores 10,000 and my foo tools scores 1,000. If two names share
            // the highest positive score, nothing is selected. If no name scores above zero, the
            // selection stays unset.
            string[] topChoices = appNameList.Select(appName => (appName, score: ScoreApplication(requestedDefaultApp, appName)))
                                             .Where(a => a.score > 0)
                                             .GroupBy(a => a.score, a => a.appName)
                                             .OrderByDescending(theGroups => theGroups.Key)
                                             .FirstOrDefault()?.ToArray();

            if (topChoices is { Length: 1 })
            {
                SelectedApplicationVersion = topChoices.FirstOrDefault();
            }
        }

        /// <summary>
        /// Scores come in powers of ten, so a better kind of match outranks any weaker one. The
        /// order is exact match, then case-insensitive equality, then case-sensitive substring,
        /// then case-insensitive substring, otherwise zero.
        /// </summary>
        private int ScoreApplication(string requestedDefaultApp, string displayName)
        {
            string inputString = requestedDefaultApp;
            if (StringComparer.InvariantCulture.Compare(displayName, inputString) == 0)
            {
                return 1_000_000;
            }

            if (StringComparer.InvariantCultureIgnoreCase.Compare(displayName, inputString) == 0)
            {
                return 100_000;
            }

            if (displayName.IndexOf(inputString, StringComparison.CurrentCulture) >=0)
            {
                return 10_000;
            }

            if (displayName.IndexOf(inputString, StringComparison.CurrentCultureIgnoreCase) >= 0)
            {
                return 1_000;
            }

            return 0;
        }
    }
}

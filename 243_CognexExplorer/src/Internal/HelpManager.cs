/*
 * Builds and caches the list of help menu entries that the application shows, and supplies the
 * action each entry runs when chosen. The HelpGuides getter asks the adapter managers for help
 * services on every read. It rebuilds the list only on the first read or when the number of
 * services has changed. A rebuild adds the built-in entries, then guide files found in the Help
 * folder beside the assembly, then adapter user guides and About entries, then items from each
 * service. The same rebuild also refills the id lists for the user guide and hardware pages and
 * the titles shown in the About window, so those lists stay null until HelpGuides has been read
 * once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using Cognex.Explorer.Adapters.Internal;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.AppServices;
using Cognex.Explorer.ViewModels;
using Cognex.Explorer.XProc;
using Cognex.Explorer.XProcess;
using NLog;

namespace Cognex.Explorer.Internal
{
    internal class HelpManager
    {
        /// <summary>
        /// Category values compared against HelpGuide.Category when sorting guides into the user
        /// guide, hardware and About groups.
        /// </summary>
        public const string IsvceAdapterType = "ISVCE";
        public const string HardwareGuideType = "HardwareGuide";
        public const string UserGuideType = "UserGuide";
        public const string AdapterAboutType = "AdapterAbout";
        static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private List<Adapters.IAdapter> adapters;
        private IXProcAdapterServices adapterServices;
        /// <summary>
        /// Number of help services seen at the last rebuild; HelpGuides compares it with the
        /// current count to decide whether the cached list is still usable.
        /// </summary>
        private int numberOfHelpServices;
        private List<HelpItem> helpGuides;
        /// <summary>
        /// Titles shown in the About window; each rebuild refills it, and OpenChildWindow reads the
        /// field when the window opens, so it sees whatever list is current then.
        /// </summary>
        private List<string> aboutEntries;

        public HelpManager(List<Adapters.IAdapter> adapters, IXProcAdapterServices adapterServices)
        {
            this.adapters = adapters;
            this.adapterServices = adapterServices;
        }

        public void OpenDefault()
        {
            // The rebuild always adds the Explorer user guide first, so this opens that guide.
            HelpGuides.FirstOrDefault()?.OpenAction();
        }

        public List<HelpItem> HelpGuides
        {
            get
            {
                // Runs on every read, even when the cached list is returned, because the service
                // count is the cache key.
                var helpServices = GetHelpServices();
                // Only the count is compared, so replacing one service with another while the
                // count stays the same keeps the old list.
                if (helpGuides == null || helpServices.Count != numberOfHelpServices)
                {
                    // Cache is invalid, compute again
                    numberOfHelpServices = helpServices.Count;
                    // Fresh lists replace the old ones, so any caller still holding an earlier
                    // list keeps its old contents.
                    helpGuides = new List<HelpItem>();
                    aboutEntries = new List<string>();
                    UserHelpGuides = new List<string>();
                    HardwareHelpIds = new List<string>();

                    // Add our default help guides
                    helpGuides.Add(GetUserHelpItem());
                    helpGuides.Add(GetQuickStartHelpItem());
                    helpGuides.Add(GetSupportUtilityHelpItem());
                    helpGuides.Add(GetAboutHelpItem());

                    var mappedHelpItems = GetMappedHelpItems();
                    // Every guide file from the Help folder is listed on the hardware page.
                    HardwareHelpIds.AddRange(mappedHelpItems.Select(h => h.HelpGuide.Id));
                    helpGuides.AddRange(mappedHelpItems);

                    // Copies the first guide file found under a fixed Id; nothing is added when
                    // the Help folder is missing or holds only the skipped quick start file.
                    var quickstartGuide = mappedHelpItems.FirstOrDefault(h => h.HelpGuide.Adapter == "Explorer")?.Clone();
                    if (quickstartGuide != null)
                    {
                        quickstartGuide.HelpGuide.Id = "QuickStartHardwareGuide";
                        helpGuides.Add(quickstartGuide);
                    }

                    //The advanced features reference needs to be under the hardware page
                    var advancedHelpItem = GetAdvancedFeaturesReferenceHelpItem();
                    // The advanced reference is added to the hardware page by hand because it is
                    // not a file in the Help folder.
                    HardwareHelpIds.Add(advancedHelpItem.HelpGuide.Id);

                    helpGuides.Add(advancedHelpItem);

                    // Add any adapter specific user guide help items
                    var userGuides = GetAdapterUserGuideHelpItems(adapters.Cast<AdapterInfo>());
                    UserHelpGuides.AddRange(userGuides.Select(h => h.HelpGuide.Id));
                    helpGuides.AddRange(userGuides);

                    // Add any help items by adapters
                    helpGuides.AddRange(GetHelpItemsByAdapters(adapters));

                    // Add any IHelpItemServices provided by xProc services
                    foreach (var helpService in helpServices)
                    {
                        // Each service is wrapped on its own so that one failing service does not
                        // stop the rest; guides a service added before it threw stay in the list.
                        try
                        {
                            AddHelpItems(helpService);
                        }
                        catch (Exception ex)
                        {
                            logger.Error(ex, "Error getting help items from IXProcAdapterServices.HelpItemService");
                        }
                    }
                }

                return helpGuides;
            }
        }

        private void AddHelpItems(IHelpItemService service)
        {
            if (service.HelpGuides == null)
            {
                // Lowers the recorded count, so on the next read the count no longer matches the
                // number of services and the list is rebuilt.
                numberOfHelpServices--;
                return;
            }
            // Select is deferred, so each later pass over guides runs Clone again and yields new
            // objects; firstGuide is only used for its Adapter value.
            var guides = service.HelpGuides.Select(g => g.Clone());
            var firstGuide = guides.FirstOrDefault();
            if (firstGuide == null)
            {
                logger.Warn("The help item service provided no help guides");
                return;
            }
            // All guides from one service must name the same adapter; if any differs, none of that
            // service's guides are added.
            if (!guides.All((g) => g.Adapter == firstGuide.Adapter))
            {
                logger.Error("A single top-level help item service can only support one adapter: {0}", firstGuide.Adapter);
                return;
            }

            foreach (var guide in guides)
            {
                AddHelpItem(service, guide);
            }

            // Takes the user guide with the highest Version for this adapter. Version is compared
            // numerically, so "10.0" sorts after "9.0". Last throws when there is no UserGuide
            // entry for the adapter; the caller's catch logs it, but the guides added above stay
            // in the list.
            UserHelpGuides.Add(helpGuides.Where(h => h.HelpGuide.Category == UserGuideType && h.HelpGuide.Adapter == firstGuide.Adapter).OrderBy(h => h.Version).Last().HelpGuide.Id);
        }

        /// <summary>
        /// Adds one service guide and picks its open action: About entries open the About window,
        /// and every other category asks the service to open the guide by Id.
        /// </summary>
        private void AddHelpItem(IHelpItemService service, HelpGuide guide)
        {
            var item = new HelpItem();
            item.Service = service;
            item.HelpGuide = guide;

            helpGuides.Add(item);
            if (item.HelpGuide.Category == AdapterAboutType)
            {
                // The raw title is captured before the title is reformatted below, so the About
                // window gets the plain title while the menu shows the formatted one.
                string aboutTitle = item.HelpGuide.Title;
                aboutEntries.Add(aboutTitle);
                item.OpenAction = () => OpenChildWindow(aboutTitle);
                item.HelpGuide.Title = string.Format(Cognex.Explorer.Strings.AboutProductFormatString, item.HelpGuide.Title);
                return;
            }
            if (item.HelpGuide.Category == HardwareGuideType)
            {
                // Hardware guides from services join the same hardware page list as the files from
                // the Help folder.
                HardwareHelpIds.Add(guide.Id);
            }
            // The Id is read when the action runs, not when it is created.
            item.OpenAction = () => service.Open(item.HelpGuide.Id);
        }

        public List<string> UserHelpGuides { get; private set; }
        public List<string> HardwareHelpIds { get; private set; }

        /// <summary>
        /// Makes one user guide entry for each adapter that has a HelpFile, using the adapter
        /// directory as the Id.
        /// </summary>
        private List<HelpItem> GetAdapterUserGuideHelpItems(IEnumerable<AdapterInfo> adapterList)
        {
            var set = new List<HelpItem>();
            foreach (var profilerAdapter in adapterList)
            {
                if (profilerAdapter.HelpFile == null) continue;

                var id = profilerAdapter.Directory;
                set.Add(new HelpItem()
                {
                    HelpGuide = new HelpGuide()
                    {
                        Id = id,
                        Title = string.Format(Cognex.Explorer.Strings.AdapterHelpTitleFormatString, profilerAdapter.AdapterGroup, profilerAdapter.Version, Cognex.Explorer.Strings.UserGuide),
                        Category = UserGuideType,
                        Adapter = profilerAdapter.AdapterGroup,
                        Version = profilerAdapter.Version.ToString()
                    },
                    OpenAction = () =>
                    {
                        // HelpFile is a format string for the culture code, built when the entry
                        // is opened: for a HelpFile of "Guide_{0}.pdf" on a German system this
                        // gives Directory + "/Guide_DE.pdf". Unlike OpenUserGuide, there is no
                        // fallback to English.
                        var url = profilerAdapter.Directory + "/" + string.Format(profilerAdapter.HelpFile, CultureInfo.InstalledUICulture.TwoLetterISOLanguageName.ToUpperInvariant());
                        try
                        {
                            Process.Start(url);
                        }
                        catch
                        {
                            System.Windows.MessageBox.Show(Cognex.Explorer.Strings.ErrorNavigatingTo + url, Cognex.Explorer.Strings.Error(), MessageBoxButton.OK, MessageBoxImage.Hand);
                        }
                    }
                });
            }
            return set;
        }

        /// <summary>
        /// Lists only the top-level files of the Help folder beside the assembly. The file name
        /// without its extension becomes the Id and the resource key for the title, and
        /// ResourceManager.GetString gives a null title when no resource matches. Any exception is
        /// logged, and the items gathered before it are returned.
        /// </summary>
        private List<HelpItem> GetMappedHelpItems()
        {
            var hardware = new List<HelpItem>();
            try
            {
                string assemblyLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); //get the directory of the executing assembly
                var helpDir = Path.Combine(assemblyLocation, "Help");
                if (Directory.Exists(helpDir))
                {
                    var helpFiles = Directory.GetFiles(helpDir);
                    foreach (var file in helpFiles)
                    {
                        // The check is on the full path, so any file whose path contains this text
                        // is skipped.
                        if (file.Contains("QuickStart.pdf")) continue; //hide quick start guide
                        var id = Path.GetFileNameWithoutExtension(file);
                        hardware.Add(new HelpItem()
                        {
                            HelpGuide = new HelpGuide()
                            {
                                Id = id,
                                Title = Cognex.Explorer.Strings.ResourceManager.GetString(id),
                                Category = HardwareGuideType,
                                Adapter = "Explorer",
                                Version = Assembly.GetExecutingAssembly().GetName().Version.ToString()
                            },
                            OpenAction = () =>
                            {
                                try
                                {
                                    // Each lambda captures the file of its own loop pass, so every
                                    // entry opens its own file.
                                    Process.Start(file);
                                }
                                catch
                                {
                                    System.Windows.MessageBox.Show(Cognex.Explorer.Strings.ErrorNavigatingTo + file, Cognex.Explorer.Strings.Error(), MessageBoxButton.OK, MessageBoxImage.Hand);
                                }
                            }
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error loading help documents");
            }

            return hardware;
        }

        /// <summary>
        /// Fixed entry for a section of the local Help.html; its Id is added to the hardware page
        /// list in HelpGuides.
        /// </summary>
        private HelpItem GetAdvancedFeaturesReferenceHelpItem()
        {
            var helpItem = new HelpItem();
            var helpGuide = new HelpGuide();
            helpGuide.Id = "AdvancedFeaturesReference";
            helpGuide.Title = Cognex.Explorer.Strings.DS900SeriesAndDS1000SeriesSensorReferenceGuide;
            helpGuide.Category = "HardwareGuide";
            helpGuide.Adapter = "Explorer";
            helpGuide.Version = "1.3.0";
            helpItem.HelpGuide = helpGuide;
            helpItem.OpenAction = () => 
            {
                // The anchor after '#' comes from a resource string, so the section opened can
                // differ by language.
                string url = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Help/Help.html#" + Cognex.Explorer.Strings.HelpContext_Hw_Reference);
                try
                {
                    Process.Start(url);
                }
                catch
                {
                    System.Windows.MessageBox.Show(Cognex.Explorer.Strings.ErrorNavigatingTo + url, Cognex.Explorer.Strings.Error(), MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            };

            return helpItem;
        }

        /// <summary>
        /// Built-in Explorer user guide; the file it opens is chosen by culture each time it is
        /// opened.
        /// </summary>
        private HelpItem GetUserHelpItem()
        {
            var helpItem = new HelpItem();
            var helpGuide = new HelpGuide();
            helpGuide.Id = "ExplorerUserGuide";
            helpGuide.Title = string.Format(Cognex.Explorer.Strings.AdapterHelpTitleFormatString, Cognex.Explorer.Strings.SupportUtility, Cognex.Explorer.Strings.UserGuide);
            helpGuide.Adapter = "Explorer";
            helpGuide.Category = UserGuideType;
            helpGuide.Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            helpItem.HelpGuide = helpGuide;
            helpItem.OpenAction = OpenUserGuide;
            return helpItem;
        }

        private void OpenUserGuide()
        {
            // Tries the installed UI language first: on a French system it tries
            // Help/FR/Help.html, and if that file is missing it tries Help/EN/Help.html.
            // triedFiles keeps both paths for the error message.
            string defaultCulture = "EN";
            string culture = CultureInfo.InstalledUICulture.TwoLetterISOLanguageName.ToUpperInvariant();
            string file = GetLocalizedHelpPath(culture);
            string triedFiles = file;
            // When the culture is already EN, there is no second path to try, and the error
            // message names only one file.
            if (!File.Exists(file) && culture != defaultCulture)
            {
                file = GetLocalizedHelpPath(defaultCulture);
                triedFiles = triedFiles + ", " + file;
            }
            try
            {
                Process.Start(file);
            }
            catch
            {
                System.Windows.MessageBox.Show(Cognex.Explorer.Strings.ErrorNavigatingTo + triedFiles, Cognex.Explorer.Strings.Error(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// This item sets no Category or Adapter, so the user guide search in AddHelpItems never
        /// picks it.
        /// </summary>
        private HelpItem GetSupportUtilityHelpItem()
        {
            var helpItem = new HelpItem();
            var helpGuide = new HelpGuide()
            {
                Id = "SupportUtility",
                Title = Cognex.Explorer.Strings.SupportUtility
            };
            helpItem.HelpGuide = helpGuide;
            helpItem.OpenAction = () =>
            {
                try
                {
                    // The website is opened through the shell with the system's default handler; a
                    // failure is logged and reported to the user.
                    Process.Start(new ProcessStartInfo("https://support.cognex.com"));
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Error opening the support utility website");
                    System.Windows.MessageBox.Show(Cognex.Explorer.Strings.FailedToStartTheSupportUtility, Cognex.Explorer.Strings.Error(), MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            };
            return helpItem;
        }
        
        private HelpItem GetQuickStartHelpItem()
        {
            var helpItem = new HelpItem();

            // The path is resolved against the assembly folder, not the process working directory.
            var file = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Help/QuickStart/AdvOpt.html");
            // The error text is built once, when the item is created, from the resolved path.
            var errorMessage = Cognex.Explorer.Strings.ErrorNavigatingTo + file;

            var helpGuide = new HelpGuide()
            {
                Id = "SupportOnWeb",
                Title = string.Format(Cognex.Explorer.Strings.AdapterHelpTitleFormatString, Cognex.Explorer.Strings.SupportUtility, Cognex.Explorer.Strings.SupportOnWeb)
            };
            helpItem.HelpGuide = helpGuide;
            helpItem.OpenAction = () =>
            {
                try
                {
                    Process.Start(file);
                }
                catch (Win32Exception ex)
                {
                    // One specific Win32 error code is reported as having no default browser;
                    // every other failure shows the generic navigation error with the path.
                    if (ex.ErrorCode == unchecked((int)0x80004005))
                    {
                        System.Windows.MessageBox.Show(Cognex.Explorer.Strings.NoDefaultBrowserIsConfigured, Cognex.Explorer.Strings.Error(), MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(errorMessage, Cognex.Explorer.Strings.Error(), MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
                catch (Exception)
                {
                    System.Windows.MessageBox.Show(errorMessage, Cognex.Explorer.Strings.Error(), MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            };
            return helpItem;
        }

        private HelpItem GetAboutHelpItem()
        {
            var helpItem = new HelpItem();
            var helpGuide = new HelpGuide();
            helpGuide.Id = "About";
            helpGuide.Title = string.Format(Cognex.Explorer.Strings.AboutProductFormatString, Cognex.Explorer.Strings.SupportUtility);
            helpGuide.Category = "About";
            helpGuide.Adapter = "Explorer";
            helpGuide.Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            helpItem.HelpGuide = helpGuide;
            // Passing null opens the About window without selecting any adapter entry.
            helpItem.OpenAction = () => OpenChildWindow(null);
            return helpItem;
        }

        /// <summary>
        /// Makes an About entry for each adapter that has a HelpFile and records its title in
        /// aboutEntries, so the About window can list it and select it when opened from this entry.
        /// </summary>
        private List<HelpItem> GetHelpItemsByAdapters(IEnumerable<Adapters.IAdapter> adapterList)
        {
            List<HelpItem> helpItems = new List<HelpItem>();
            foreach (var adapter in adapterList)
            {
                if (adapter.HelpFile == null) continue;                

                // This cast also requires each adapter to be an AdapterInfo.
                string path = ((AdapterInfo)adapter).Directory;
                var aboutTitle = string.Format(Cognex.Explorer.Strings.AdapterHelpTitleFormatString, adapter.AdapterGroup, adapter.Version);
                aboutEntries.Add(aboutTitle);
                helpItems.Add(new HelpItem()
                {
                    HelpGuide = new HelpGuide()
                    {
                        Id = string.Format(Cognex.Explorer.Strings.AdapterHelpTitleFormatString, AdapterAboutType, path),
                        Title = string.Format(Cognex.Explorer.Strings.AboutProductFormatString, aboutTitle),
                        Category = AdapterAboutType,
                        Version = Assembly.GetExecutingAssembly().GetName().Version.ToString()
                    },
                    OpenAction = () => OpenChildWindow(aboutTitle)
                });
            }
            return helpItems;
        }

        private void OpenChildWindow(string currentAdapter)
        {
            // BeginInvoke queues the work on the UI thread, so the action can be called from any
            // thread, but it returns before the window appears.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                var window = new Views.AboutView();
                // aboutEntries is read here, when the queued work runs, so a rebuild between the
                // click and this point is already reflected.
                window.DataContext = new AboutViewModel(aboutEntries, currentAdapter);
                window.Owner = Application.Current.MainWindow;
                // ShowDialog makes the window modal over the main window until it is closed.
                window.ShowDialog();
            }));
        }

        private string GetLocalizedHelpPath(string culture)
        {
            var assembly = Assembly.GetExecutingAssembly();
            var assemblyFolder = Path.GetDirectoryName(assembly.Location);
            // For culture "DE" this gives <assembly folder>/Help/DE/Help.html; whether the file
            // exists is checked by the caller.
            var tempPath = Path.Combine(assemblyFolder, string.Format("Help/{0}/Help.html", culture));

            return tempPath;
        }

        private List<IHelpItemService> GetHelpServices()
        {
            // A manager whose GetService throws is logged and dropped, and a null result is
            // dropped too, so the returned count covers only the services that answered.
            return adapterServices.GetCurrentManagers()
                .Select(a => { try { return a.EndPoint.GetService<IHelpItemService>(); } catch (Exception) { logger.Warn(string.Format("Exception while getting help services from adapter {0} version {1}", a.Info.UniqueId, a.Info.Version)); return null; } })  //remove adapters with no help
                .Where(ah => ah != null).ToList();
        }
    }
}

/*
 * Opens product documentation and builds help context menus from XML. The static constructor runs
 * once and sets the shared settings: the local doc root and preferred source from the registry,
 * URL format overrides from environment variables, a doc-web version string, and an XML override
 * folder. GetUrlToUse turns a relative doc path into an online candidate and a local candidate,
 * then probes the preferred one first with IsUrlAccessible. Each instance parses menu XML, taken
 * from an override file or from a string, into a ContextMenuStrip. The items carry URLs, and
 * clicking one goes through ShowHelp, which opens the page or falls back to a download form.
 * ShowMenuHelper caches a valid instance through its ref parameter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Cognex.VisionProUI.Controls.Properties;
using Microsoft.Win32;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    /// <summary>
    /// A menu item that also carries the url and type attributes from the XML; menuItem_Click reads
    /// both of them.
    /// </summary>
    public class BrowsigatorMenuItem : ToolStripMenuItem
    {
        public BrowsigatorMenuItem(string name, EventHandler handler) : base(name, null, handler)
        {
        }

        public string Url { get; set; }
        public string UrlType { get; set; }
    }

    /// <summary>
    /// All URL and settings logic is static and shared; an instance holds only the menu parsed from
    /// XML.
    /// </summary>
    public class Browsigator
    {
        /// <summary>
        /// Decides which candidate GetUrlToUse tries first; the other one becomes the fallback.
        /// </summary>
        private enum DefaultDocResource
        {
            Online,
            Local,
        }

        /// <summary>
        /// Names of environment variables read once in the static constructor; a blank or
        /// whitespace-only value counts as unset.
        /// </summary>
        private const string XmlOverrideFolderKey = "VPRO_DOC_OVERRIDE";
        private const string OnlineDocRootUrlOverrideKey = "VPRO_DOC_URL_FORMAT";
        private const string LocalDocRootUrlOverrideKey = "VPRO_LOCAL_DOC_URL_FORMAT";
        /// <summary>
        /// A format string where {0} receives _productVersion and {1} the language code.
        /// </summary>
        private static readonly string _onlineDocRootUrlFormat = "https://support.vendor.example/docs/vpromx_{0}/web/{1}/";
        /// <summary>
        /// Reassigned in the static constructor from the registry; it becomes null when no install
        /// path is registered, unless the local override variable is set.
        /// </summary>
        private static readonly string _localDocRootUrlFormat = "";
        private static readonly DefaultDocResource DefaultDocResourceToUse;

        /// <summary>
        /// Matched case-insensitively against the UI culture's two-letter code; any other language
        /// uses FallbackLanguage.
        /// </summary>
        private static readonly string[] _supportedLanguages =
        {
            "en", // English
            "ja", // Japanese
            "zh"  // Simplified Chinese
        };

        private const string FallbackLanguage = "en";

        private static readonly string _productVersion;

        private static readonly string _xmlOverrideFolder;

        public const string InstallerUrl = "https://support.vendor.example/en/documentation/visionpro";

        /// <summary>
        /// The text used when help cannot be opened: the connectivity hint followed by the
        /// installer page on a new line.
        /// </summary>
        public static string FallbackMessage => Resources.RkHelpCheckInternet + Environment.NewLine + InstallerUrl;
        public static string FallbackTitle => Resources.RkHelpUnableToOpen;

        static Browsigator()
        {
            // The registry is read first so the environment variables below can override its local
            // root.
            _localDocRootUrlFormat = ReadDocSettingsFromRegistry(out var defaultDocResource);
            DefaultDocResourceToUse = defaultDocResource;
            var _overrid = Environment.GetEnvironmentVariable(LocalDocRootUrlOverrideKey)?.Trim();
            if (!string.IsNullOrEmpty(_overrid))
            {
                _localDocRootUrlFormat = _overrid;
            }
            _overrid = Environment.GetEnvironmentVariable(OnlineDocRootUrlOverrideKey)?.Trim();
            if (!string.IsNullOrEmpty(_overrid))
            {
                _onlineDocRootUrlFormat = _overrid;
            }

            var assm = typeof(Browsigator).Assembly;
            // Takes the informational version, or the file version attribute if that is missing,
            // and converts it to the doc-web form used in online URLs.
            var versionStr = assm.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;
            versionStr ??= assm.GetCustomAttribute<AssemblyFileVersionAttribute>()?.Version;
            _productVersion = GetDocWebVersionFormat(versionStr);

            // Null or blank turns off the per-control XML override lookup in the constructor.
            _xmlOverrideFolder = Environment.GetEnvironmentVariable(XmlOverrideFolderKey)?.Trim();
        }

        /// <summary>
        /// Translate a path from the xml data and modify it so that it can be found in the doc installation.
        /// </summary>
        public static bool GetUrlToUse(string relativePath, out string urlToUse)
        {
            // Both candidates are built before any probing. On failure, urlToUse keeps the
            // preferred candidate, which ShowHelp passes to the download form.
            var onlineUrlToUse = GetOnlineUrlToUse(relativePath);
            var localUrlToUse = GetLocalUrlToUse(relativePath);
            switch (DefaultDocResourceToUse)
            {
                case DefaultDocResource.Online:
                    urlToUse = onlineUrlToUse;
                    if (IsUrlAccessible(onlineUrlToUse))
                    {
                        return true;
                    }
                    else if (IsUrlAccessible(localUrlToUse))
                    {
                        urlToUse = localUrlToUse;
                        return true;
                    }

                    return false;
                case DefaultDocResource.Local:
                    urlToUse = localUrlToUse;
                    if (IsUrlAccessible(localUrlToUse))
                    {
                        return true;
                    }
                    else if (IsUrlAccessible(onlineUrlToUse))
                    {
                        urlToUse = onlineUrlToUse;
                        return true;
                    }

                    return false;
                default:
                    // Reached when the registry value parses as a number outside the two named
                    // members, because Enum.TryParse accepts numeric strings.
                    throw new ArgumentOutOfRangeException(nameof(DefaultDocResource), "Only local and online options are valid.");
            }
        }

        public static bool IsUrlAccessible(string url)
        {
            // Null is treated as empty and therefore takes the file branch.
            url ??= string.Empty;

            try
            {
                // Any string starting with "http", https included, is probed with a blocking GET
                // that has a 10-second timeout, and only a 2xx status counts as accessible;
                // anything else is treated as a file path.
                if (url.StartsWith("http", StringComparison.Ordinal))
                {
                    using (var httpClient = new HttpClient { Timeout = TimeSpan.FromMilliseconds(10000) })
                    {
                        var response = httpClient.GetAsync(url).Result;
                        return response.IsSuccessStatusCode;
                    }
                }
                else //assume its a file
                {
                    return File.Exists(url);
                }
            }
            catch (Exception ex)
            {
                // Network, timeout and path errors are traced as warnings and reported as
                // inaccessible instead of being thrown.
                Trace.TraceWarning($"Error while checking a url {url} for accessibility. {ex}");
                return false;
            }
        }

        private static string GetLocalUrlToUse(string relativeUrl)
        {
            string langcode = GetLanguageToUse();

            // Only userguide paths are language-specific. For example, with root C:\Docs and "ja",
            // "UserGuide/x.htm" becomes C:\Docs\ja\UserGuide\x.htm; if that file is missing, the
            // en folder is used without a further check.
            if (relativeUrl.ToLower().StartsWith("userguide"))
            {
                string fullPath = Path.GetFullPath(_localDocRootUrlFormat + '/' + langcode + "/" + relativeUrl);

                if (langcode != FallbackLanguage)
                {
                    //check if user guide exists in the other language. 
                    //Default to English UsrGuide Version if translated documentation isn't found
                    if (!IsUrlAccessible(fullPath))
                    {
                        fullPath = Path.GetFullPath(_localDocRootUrlFormat + '/' + FallbackLanguage + "/" + relativeUrl);
                    }
                }
                return fullPath;
            }

            // Other paths are joined to the root with one slash and are not normalized.
            return _localDocRootUrlFormat + "/" + relativeUrl;
        }

        private static string GetOnlineUrlToUse(string relativeUrl)
        {
            //doczilla version of the path prepends VisionPro guides with its own doc set name
            string prefixCheckedUrl;
            if (relativeUrl.StartsWith("userguide", StringComparison.CurrentCultureIgnoreCase))
            {
                // The prefix is matched case-insensitively and replaced, and the rest is kept, so
                // "UserGuide/a.htm" becomes "visionpro/a.htm".
                prefixCheckedUrl = "visionpro" + relativeUrl.Substring("UserGuide".Length);
            }
            else
            {
                prefixCheckedUrl = relativeUrl;
            }

            string langcode = GetLanguageToUse();

            // A trailing slash on the formatted root is trimmed before one slash is added, and
            // AbsoluteUri returns the escaped form.
            var webUrl = new Uri(string.Format(_onlineDocRootUrlFormat, _productVersion, langcode).TrimEnd('/') + '/' + prefixCheckedUrl);
            return webUrl.AbsoluteUri;
        }

        private static string GetLanguageToUse()
        {
            //default to English
            string langcode = FallbackLanguage;

            // For example, a Japanese UI culture gives "ja", which is in the supported list, while
            // "de" stays at the fallback.
            string currentUiLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToLower();
            //see if we can get the current UI language

            if (_supportedLanguages.Any(l => l.Equals(currentUiLanguage, StringComparison.OrdinalIgnoreCase)))
            {
                langcode = currentUiLanguage;
            }

            return langcode;
        }

        internal static string GetDocWebVersionFormat(string marketingVersion)
        {
            // convert "12.0 SR3" to "1203"

            var pattern = @"(?<primary>(\d+)\.(\d+))(?<suffix>(\s(SR|PR|CR)(\d+))*)";
            // The match is not anchored, so the first major.minor found is used, and any SR/PR/CR
            // suffixes must follow it, each preceded by whitespace.
            var match = Regex.Match(marketingVersion, pattern, RegexOptions.IgnoreCase);
            if (match.Success)
            {
                var version = Version.Parse(match.Groups["primary"].Value);
                // Traced for "12.0 SR3": ToString(2) gives "12.0", removing the dot gives "120",
                // appending "0" gives "1200", and the suffix " SR3" becomes "sr3", so the result
                // is "1200sr3".
                var docVersionStr = version.ToString(2).Replace(".", "") + "0";
                var releaseVersionStr = match.Groups["suffix"].Value.Replace(" ", "").ToLower();

                return docVersionStr + releaseVersionStr;
            }

            // Returned when no major.minor pattern is found in the version text.
            return "1010";
        }

        /// <summary>
        /// Gets the DocInstallPath, DefaultDocResource from the registry
        /// </summary>
        /// <param name="defaultDocResource">Receives the preferred documentation source.</param>
        /// <returns>The local doc install path, or null if none is registered.</returns>
        private static string ReadDocSettingsFromRegistry(out DefaultDocResource defaultDocResource)
        {
            // The key is per informational version under HKLM and uses a fixed version when the
            // attribute is missing; a missing key makes both lookups null, which gives Online and
            // a null path.
            var productVersion = typeof(Browsigator).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ?? "10.0";
            var productKey = @"SOFTWARE\Cognex\VisionPro\" + productVersion;
            using (var productkey = Registry.LocalMachine.OpenSubKey(productKey))
            {
                var docInstallPath = productkey?.GetValue("DocInstallPath");
                if (docInstallPath != null)
                {
                    defaultDocResource = DefaultDocResource.Local;
                }
                else
                {
                    defaultDocResource = DefaultDocResource.Online;
                }

                // A DefaultDocResource value that parses case-insensitively overrides the default
                // derived from whether DocInstallPath exists.
                if (Enum.TryParse(productkey?.GetValue("DefaultDocResource")?.ToString(), true,
                    out DefaultDocResource dfr))
                {
                    defaultDocResource = dfr;
                }

                return docInstallPath?.ToString();
            }
        }

        private static void ShowHelp(string url)
        {

            // Absolute http(s) URLs are probed and opened directly; everything else, including the
            // empty string from ShowDefaultHelp, is resolved as a relative doc path through
            // GetUrlToUse.
            if (url.StartsWith("http"))
            {
                if (IsUrlAccessible(url))
                {
                    // UseShellExecute hands the URL or file to the system's default handler.
                    Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
                    return;
                }

                MessageBox.Show("Unable to open url " + url);
                return;
            }

            if (GetUrlToUse(url, out var urlToUse))
            {
                Process.Start(new ProcessStartInfo(urlToUse) { UseShellExecute = true });
                return;
            }

            // not able to launch webpage, fallback to downloading doc installer
            var downloadForm = new DownloadDocInstallerForm(Resources.RkHelpCheckInternet, Resources.RkHelpUnableToOpen,
                                                            urlToUse ?? "", InstallerUrl);
            // Shown modally with the unreachable candidate URL and the installer page.
            downloadForm.ShowDialog();
        }

        #region Default Help Button Control Code

        public static bool ShowDefaultHelp()
        {
            try
            {
                // Any exception from resolving, probing or launching is traced, and false is
                // returned instead.
                ShowHelp(string.Empty);
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Exception occurred while trying to show default help." + ex);
            }

            return false;
        }

        #endregion Default Help Button Control Code

        #region Show Menu (VPRO/VPA controls support)

        ///<summary>
        ///This helper function will check if the specified browsigator is valid. 
        ///If the browsigator is valid, then this helper function will show a context
        /// menu at the specified location.
        ///
        ///If the browsigator is null or invalid, this helper function will create a
        ///new browsigator from the XML override folder or from xmlString. If that
        ///succeeds, a menu will appear at the specified location and the
        ///browsigator object will be set to the newly created object.  Otherwise
        ///the browsigator will be set to null.
        ///</summary>
        ///<param name="parentControl">Control on which the menu will be displayed</param>
        ///<param name="browsigator">The Browsigator browsigator object</param>
        ///<param name="location">location where the menu will be displayed</param>
        ///<param name="xmlMenuFilename">Name of the XML menu file to load</param>
        ///<param name="xmlString">string containing the XML for Browsigator contextmenu</param>
        ///<returns>true if the menu was displayed, false otherwise</returns>
        public static bool ShowMenuHelper(Control parentControl,
                                          ref Browsigator browsigator,
                                          Point location,
                                          string xmlMenuFilename,
                                          string xmlString)
        {
            // Check the browsigator if not null and valid...show the menu to the user
            if ((null != browsigator) && browsigator.IsValid)
            {
                browsigator.ContextMenu.Show(parentControl, location);
                return true;
            }

            // otherwise...create the browsigator, and test the validity
            browsigator = new Browsigator(xmlMenuFilename, xmlString);

            // Check the validity of the new browsigator...show the menu
            if (browsigator.IsValid)
            {
                browsigator.ContextMenu.Show(parentControl, location);
                return true;
            }

            // no menu could be created, so set the browsigator object to null
            browsigator = null;
            return false;
        }

        #endregion Show Menu (VPRO controls support)

        #region Context Menu

        /// <summary>
        /// An override file named after controlName takes precedence; the XML string is used only
        /// when no such file exists or it fails to parse. With neither, ContextMenu stays null and
        /// the instance is invalid.
        /// </summary>
        public Browsigator(string controlName, string xmlString)
        {
            // look for an xml file in the override folder
            if (controlName != null && !string.IsNullOrEmpty(_xmlOverrideFolder))
            {
                var filename = Path.Combine(_xmlOverrideFolder, controlName + ".xml");
                if (File.Exists(filename))
                {
                    ContextMenu = CreateMenuFromFile(filename);
                }
            }

            if (ContextMenu == null && xmlString != null)
            {
                ContextMenu = CreateMenuFromString(xmlString);
            }
        }

        public ContextMenuStrip ContextMenu { get; }

        /// <summary>
        /// ShowMenuHelper uses this to decide whether to reuse the instance or rebuild it.
        /// </summary>
        private bool IsValid => ContextMenu != null;

        /// <summary>
        /// Reads the XML as a stream: a Menu named root selects the top-level list, any other Menu
        /// pushes the current list and opens a submenu until its end tag pops back, and MenuItem
        /// and Separator append to the current list. Any exception, such as a MenuItem placed
        /// before the root Menu while currList is still null, discards the whole menu.
        /// </summary>
        private ContextMenuStrip CreateMenu(XmlTextReader reader)
        {
            var menu = new ContextMenuStrip();
            ToolStripItemCollection currList = null;
            var menuStack = new Stack();
            reader.WhitespaceHandling = WhitespaceHandling.None;
            // A null XmlResolver keeps the reader from resolving external references.
            reader.XmlResolver = null;
            try
            {
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            if (reader.Name == "MenuItem")
                            {
                                // The name attribute serves as both display text and Name; type
                                // and url are kept for the click handler.
                                var item = new BrowsigatorMenuItem(reader.GetAttribute("name"), menuItem_Click) { Name = reader.GetAttribute("name") };
                                item.UrlType = reader.GetAttribute("type");
                                item.Url = reader.GetAttribute("url");
                                currList.Add(item);
                            }
                            else if (reader.Name == "Menu")
                            {
                                var menuName = reader.GetAttribute("name");
                                if (menuName == "root")
                                {
                                    currList = menu.Items;
                                }
                                else
                                {
                                    menuStack.Push(currList);
                                    var submenu = new ToolStripMenuItem(menuName);
                                    currList.Add(submenu);
                                    currList = submenu.DropDownItems;
                                }
                            }
                            else if (reader.Name == "Separator")
                            {
                                var separator = new ToolStripSeparator();
                                currList.Add(separator);
                            }
                            break;

                        case XmlNodeType.EndElement:
                            if (reader.Name == "Menu")
                            {
                                // The guard skips unmatched end tags, such as the root Menu's own
                                // end tag, which has nothing pushed for it.
                                if (menuStack.Count != 0)
                                {
                                    currList = (ToolStripItemCollection)menuStack.Pop();
                                }
                            }
                            break;
                    }
                }
                return menu;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                // The reader is closed here on success and on failure, before the caller's using
                // block disposes it again.
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        private ContextMenuStrip CreateMenuFromFile(string filename)
        {
            if (null == filename)
            {
                return null;
            }

            try
            {
                // Errors opening or parsing the file are written to standard error, and the method
                // returns null.
                using (var reader = new XmlTextReader(filename))
                {
                    return CreateMenu(reader);
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Erroring creating context menu from file " + filename + ". " + ex.Message + "\n" + ex.StackTrace);
                return null;
            }
        }

        private ContextMenuStrip CreateMenuFromString(string xml)
        {
            if (null == xml)
            {
                return null;
            }

            try
            {
                using (var stringReader = new StringReader(xml))
                {
                    using (var reader = new XmlTextReader(stringReader))
                    {
                        return CreateMenu(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                // The whole XML string is included in the error output.
                Console.Error.WriteLine("Erroring creating context menu from string " + xml + ". " + ex.Message + "\n" + ex.StackTrace);
                return null;
            }
        }

        private void menuItem_Click(object sender, EventArgs e)
        {
            string url = null;
            try
            {
                BrowsigatorMenuItem item = (BrowsigatorMenuItem)sender;

                // Only a type of exactly "http" or "https" opens; any other value, including a
                // missing attribute, shows an error and stops.
                if (item.UrlType != "http" && item.UrlType != "https")
                {
                    MessageBox.Show("Legacy VisionPro doc links are not supported. Please contact docs to have the links updated.", "Invalid Help Link", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                url = item.Url;
                ShowHelp(item.Url);
            }
            catch (Exception ex)
            {
                // The URL is read after the type check, so "{null}" appears when the failure
                // happens earlier, for example in the cast.
                MessageBox.Show("Cannot display help for: " + (url ?? "{null}") + Environment.NewLine + ex.Message);
            }
        }
        #endregion
    }
}

/*
 * Holds the explorer's persisted user preferences and stored login data, read from and written
 * back to XML under the "Preferences" key of SystemOptions. The static Options accessor creates
 * one shared ExplorerOptions on first use through Read(), which deserializes the stored text,
 * falls back to defaults when that fails, and hands the instance to SystemOptions; Write() then
 * has SystemOptions persist it. Several setters raise change events or push values into other
 * components (FTP passive mode, process affinity) as they are set, including while XML is being
 * deserialized. Saved user passwords live in a list of UserOptions that the AuthorizationOptions
 * delegate bundle reaches through this class.
 */
namespace Cognex.Explorer
{
    using Cognex.Telvaren.Framework;
    using Cognex.Telvaren.Net.Ftp;
    using Cognex.Telvaren.Net.Implementation.Security;
    using Cognex.InSight;
    using Cognex.InSight.Controls.Authorization;
    using Cognex.InSight.Controls.Display.Internal;
    using Cognex.InSight.Controls.Internal;
    using Cognex.InSight.Controls.UI.Theme;
    using Cognex.InSight.Internal;
    using Cognex.InSight.Sensor;
    using Cognex.InSight.UserAccess;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Configuration;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// The XmlType name makes the serialized element "Preferences", the same key Read() passes to
    /// SystemOptions.
    /// </summary>
    [XmlType("Preferences")]
    public class ExplorerOptions : Options
    {
        /// <summary>
        /// Shared instance, loaded lazily by Read() on the first get; every get also points the
        /// fault-tolerance cache folder at ISEWriteDirectory, not just the first one.
        /// </summary>
        public static ExplorerOptions Options
        {
            get
            {
                if (ExplorerOptions.sOptions is null)
                    ExplorerOptions.sOptions = ExplorerOptions.Read();

                Cognex.InSight.UserAccess.Internal.FaultToleranceCacheManager.CacheFolderPath = Cognex.Explorer.Options.ISEWriteDirectory;

                return ExplorerOptions.sOptions;
            }
        }

        [XmlArrayItem(ElementName = "FormLayout", Type = typeof(FormLayoutOptions))]
        public ArrayList FormLayouts
        {
            get { return mFormLayouts; }
            set { mFormLayouts = value; }
        }

        /// <summary>
        /// Linear search over FormLayouts for the first entry whose Name equals name by
        /// case-sensitive ordinal comparison; returns null when none matches, including when the
        /// list is empty.
        /// </summary>
        public FormLayoutOptions FindFormLayout(string name)
        {
            FormLayoutOptions result = null;

            for (int i = 0; i < mFormLayouts.Count; ++i)
            {
                FormLayoutOptions layout = mFormLayouts[i] as FormLayoutOptions;
                if (layout.Name.Equals(name))
                {
                    result = layout;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// LargeIconsChanged is raised only when the value really changes, so assigning the current
        /// value again notifies nobody.
        /// </summary>
        public bool LargeIcons
        {
            get { return mLargeIcons; }
            set 
            {
                if (mLargeIcons != value)
                {
                    mLargeIcons = value;
                    if (LargeIconsChanged != null)
                        LargeIconsChanged(this, EventArgs.Empty); 
                }
            }
        }

        public event EventHandler LargeIconsChanged;

        /// <summary>
        /// Like LargeIcons, LargeTreeIconsChanged fires only on an actual change of value.
        /// </summary>
        public bool LargeTreeIcons
        {
            get { return mLargeTreeIcons; }
            set
            {
                if (mLargeTreeIcons != value)
                {
                    mLargeTreeIcons = value;
                    if (LargeTreeIconsChanged != null)
                        LargeTreeIconsChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler LargeTreeIconsChanged;

        public bool SimpleColorScheme
        {
            get { return mSimpleColorScheme; }
            set { if (mSimpleColorScheme != value)  { mSimpleColorScheme = value; } }
        }

        public string ThemeName
        {
            get { return mThemeName; }
            set
            {
                if (mThemeName != value)
                {
                    mThemeName = value;
                }
            }
        }

        public FileViewOption FileView
        {
            get { return mFileView; }
            set { mFileView = value; }
        }

        public bool NetworkAndFilesCombined
        {
            get { return mNetworkAndFilesCombined; }
            set { mNetworkAndFilesCombined = value; }
        }

        public bool NetworkVisible
        {
            get { return mNetworkVisible; }
            set { mNetworkVisible = value; }
        }

        public bool FilesVisible
        {
            get { return mFilesVisible; }
            set { mFilesVisible = value; }
        }

        public string Language
        {
            get { return mLanguage; }
            set { mLanguage = value; }
        }

        /// <summary>
        /// Picks the UI culture: Language if it names a usable culture, otherwise the thread's
        /// current culture, and en-US when the outcome is not one of sSupportedLanguages.
        /// </summary>
        public CultureInfo GetCulture()
        {
            // An invariant thread culture has no language of its own, so en-US stands in as the
            // base.
            CultureInfo result = Thread.CurrentThread.CurrentCulture;
            if (result.Equals(CultureInfo.InvariantCulture))
                result = new CultureInfo("en-US");

            CultureInfo culture = result;

            // Shorter strings, including the empty default, leave the base culture in place.
            if (null != mLanguage && 2 <= mLanguage.Length)
            {
                try
                {
                    culture = new CultureInfo(mLanguage);
                }
                catch (ArgumentException)
                {
                    // An unknown name is cleared from Language so it is not tried again, and the
                    // base culture is used.
                    mLanguage = "";
                    culture = result;
                }
            }

            // A neutral choice that matches the current culture's parent keeps the more specific
            // current culture; for example Language "fr" on an fr-CA thread yields fr-CA.
            if (culture.IsNeutralCulture && culture.Equals(result.Parent))
                culture = result;
            else if (culture.IsNeutralCulture)
            {
                if (!culture.IsNeutralCulture)
                    culture = culture.Parent;

                // Other neutral cultures become specific ones: zh-CHS maps to zh-CN, zh-CHT to
                // en-US, and the rest go through CreateSpecificCulture, so "de" becomes de-DE.
                if (culture.Name.Equals("zh-CHS"))
                    culture = new CultureInfo("zh-CN");
                else if (culture.Name.Equals("zh-CHT"))
                    culture = new CultureInfo("en-US");
                else
                    culture = CultureInfo.CreateSpecificCulture(culture.Name);
            }

            // The test uses the parent name, so the culture must be specific by now; for example
            // it-IT has parent "it", which is not listed, and falls back to en-US.
            if (0 > Array.IndexOf(sSupportedLanguages, culture.Parent.Name))
                culture = new CultureInfo("en-US");

            return culture; 
        }

        /// <summary>
        /// Reads and sets the current process's processor affinity mask, with 0 meaning "all
        /// processors" in both directions; because the property is public and writable,
        /// deserializing the options applies it to the process.
        /// </summary>
        public int ProcessorAffinity
        {
            get
            {
                int result = 0;
                try
                {
                    using (Process p = Process.GetCurrentProcess())
                    {
                        result = (int)p.ProcessorAffinity.ToInt64();
                        // A mask with a bit set for every processor reports as 0; with 4
                        // processors, mask 15 (2^4 - 1) gives 0.
                        if (result == (int)Math.Pow(2, Environment.ProcessorCount) - 1)
                            return 0;
                    }
                }
                catch (Exception)
                {
                }
                return result;
            }
            set
            {
                // Zero is never applied, so 0 leaves whatever affinity the process already has;
                // any failure to read or set the mask is swallowed, and the getter then returns 0.
                if (0 != value)
                {
                    try
                    {
                        using (Process p = Process.GetCurrentProcess())
                        {
                            p.ProcessorAffinity = new IntPtr(value);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }


        public bool StartAtWindowsLogOn
        {
            get { return mStartAtWindowsLogOn; }
            set { mStartAtWindowsLogOn = value; }
        }

        public string StartupUserName
        {
            get { return mStartupUserName; }
            set 
            {
                // Null is stored as an empty string so readers never see null.
                if (null == value)
                    mStartupUserName = "";
                else
                    mStartupUserName = value;
            }
        }

        /// <summary>
        /// Holds the startup password in the form Fax.Call produces; an empty or null value is
        /// stored as Fax.Call(string.Empty), not as a raw empty string.
        /// </summary>
        public string StartupPassword2
        {
            get { return mStartupPassword2; }
            set 
            {
                if (string.IsNullOrEmpty(value))
                    mStartupPassword2 = Fax.Call(string.Empty);
                else
                    mStartupPassword2 = value;
            }
        }

        /// <summary>
        /// The startup password in clear, as the startup options page edits it; it is kept wrapped
        /// in StartupPassword2, so only that is written with the options.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public string StartupPassword
        {
            get { return GetStartupPassword(); }
            set { StartupPassword2 = Fax.Call(value); }
        }

        /// <summary>
        /// Hidden from designers, editor listings and COM; returns Fax.Pickup of the stored
        /// StartupPassword2.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [ComVisible(false)]
        public string GetStartupPassword()
        {
            return Fax.Pickup(mStartupPassword2);
        }

        public bool RememberLogonPassword
        {
            get { return mRememberLogonPassword; }
            set { mRememberLogonPassword = value; }
        }

        /// <summary>
        /// On first read with nothing loaded, builds a maximized default view whose restore bounds
        /// are 80% of the primary monitor, capped at 1024x768 and centered; on 1920x1080 that is
        /// 1024x768 at (448, 156).
        /// </summary>
        public ViewOptions StartupView
        {
            get
            {
                if (null == mStartupView)
                {
                    Size screenSize = SystemInformation.PrimaryMonitorSize;
                    Size clientSize = new Size(Math.Min((int)(screenSize.Width * 0.8), 1024), Math.Min((int)(screenSize.Height * 0.8), 768));
                    Point clientLocation = new Point((screenSize.Width - clientSize.Width) / 2, (screenSize.Height - clientSize.Height) / 2);
                    ViewOptions defaultView = new ViewOptions(typeof(ExplorerForm).ToString(), FormWindowState.Maximized, clientLocation, clientSize);
                    mStartupView = defaultView;
                }

                return mStartupView;
            }
            set { mStartupView = value; }
        }

        /// <summary>
        /// Null or empty input is normalized to string.Empty.
        /// </summary>
        public string DefaultFenvavelServerAddress
        {
            get { return mDefaultFenvavelAddress; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    mDefaultFenvavelAddress = string.Empty;
                else
                    mDefaultFenvavelAddress = value;
            }
        }

        /// <summary>
        /// Null or empty input is normalized to string.Empty, as for the server address.
        /// </summary>
        public string DefaultFenvavelServerUserName
        {
            get { return mDefaultFenvavelUserName; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    mDefaultFenvavelUserName = string.Empty;
                else
                    mDefaultFenvavelUserName = value;
            }
        }

        public string DefaultFenvavelServerPassword
        {
            get { return mDefaultFenvavelPassword; }
            set { mDefaultFenvavelPassword = value; }
        }

        public bool CnsRememberCredentialsCheckbox
        {
            get { return mCnsRememberCredentialsCheckbox; }
            set { mCnsRememberCredentialsCheckbox = value; }
        }

        /// <summary>
        /// Get-only, so XmlSerializer does not write it; it always reflects Demo.Enabled at the
        /// moment of reading.
        /// </summary>
        public bool DemoEnabled
        {
            get { return Demo.Enabled; }
        }

        /// <summary>
        /// A non-empty "FirmwarePath" app setting overrides the default
        /// CommonApplicationData\Cognex\Firmware\In-Sight folder; the property is get-only, so it
        /// is not serialized.
        /// </summary>
        public string FirmwareFolderPath
        {
            get 
            { 
                string unString = System.Configuration.ConfigurationManager.AppSettings.Get("FirmwarePath");
                if (String.IsNullOrEmpty(unString))
                {
                    return mFirmwareDirectory;
                }
                else
                {
                    return unString;
                }
            }
        }

        public bool BackupWhileOnline
        {
            get { return mBackupWhileOnline; }
            set { mBackupWhileOnline = value; }
        }

        public string BackupDirectory
        {
            get { return mBackupDirectory; }
            set { mBackupDirectory = value; }
        }

        public List<string> BackupRestoreDirectoryList
        {
            get { return mBackupRestoreDirectoryList; }
        }

        public bool ConfirmProgramExit
        {
            get { return mConfirmProgramExit; }
            set { mConfirmProgramExit = value; }
        }

        /// <summary>
        /// HostTableChanged is raised only when the assigned collection differs from the current
        /// one by the != comparison.
        /// </summary>
        [XmlArrayItem(ElementName = "Host", Type = typeof(SolmetorHostTableEntry))]
        public SolmetorHostTableCollection HostTable
        {
            get { return mHostTable; }
            set
            {
                if (mHostTable != value)
                {
                    mHostTable = value;
                    if (HostTableChanged != null)
                        HostTableChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler HostTableChanged;

        /// <summary>
        /// RemoteSubnetsChanged follows the same rule as HostTable: only when the assigned
        /// collection differs.
        /// </summary>
        [XmlArrayItem(ElementName = "Subnet", Type = typeof(SolmetorRemoteSubnetEntry))]
        public SolmetorRemoteSubnetCollection RemoteSubnets
        {
            get { return mRemoteSubnets; }
            set
            {
                if (mRemoteSubnets != value)
                {
                    mRemoteSubnets = value;
                    if (RemoteSubnetsChanged != null)
                    {
                        RemoteSubnetsChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler RemoteSubnetsChanged;

        /// <summary>
        /// Entries are UserOptions, managed through FindUser, SaveUserPassword and
        /// RemoveUserPassword.
        /// </summary>
        [XmlArrayItem(ElementName = "User", Type = typeof(UserOptions))]
        public ArrayList Users
        {
            get { return mUsers; }
            set { mUsers = value; }
        }

        [XmlArrayItem(ElementName = "Group", Type = typeof(GroupOptions))]
        public List<GroupOptions> Groups
        {
            get { return mGroups; }
            set { mGroups = value; }
        }

        /// <summary>
        /// FtpPortChanged fires only when the port number actually changes; the default is 21, the
        /// standard FTP control port.
        /// </summary>
        public int FTPPort
        {
            get { return mFTPPort; }
            set 
            { 
                if (mFTPPort != value)
                {
                    mFTPPort = value;
                    if (FtpPortChanged != null)
                        FtpPortChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler FtpPortChanged;

        /// <summary>
        /// Every assignment also sets TelvarenFtpClient.PassiveFTP, so the FTP client follows the
        /// option as soon as it is loaded or changed.
        /// </summary>
        public bool FTPPassive
        {
            get { return mFtpPassive; }
            set
            {
                TelvarenFtpClient.PassiveFTP = value;
                mFtpPassive = value;
            }
        }

        public bool RequirePasswordToExit
        {
            get { return mRequirePasswordToExit; }
            set { mRequirePasswordToExit = value; }
        }

        public string AdminPassword
        {
            get { return mAdminPassword; }
            set { mAdminPassword = value; }
        }

        public string LastFilePath
        {
            get { return mLastFilePath; }
            set { mLastFilePath = value; }
        }

        public string DefaultImageType
        {
            get { return mDefaultImageType; }
            set { mDefaultImageType = value; }
        }

        /// <summary>
        /// Not serialized itself; its contents travel through DialogStates.
        /// </summary>
        [XmlIgnore]
        internal DialogStateCache DialogStateCache
        {
            get { return mDialogStateCache; }
        }

        /// <summary>
        /// Passes straight through to the cache's Data array, so deserialization fills the same
        /// cache that DialogStateCache returns.
        /// </summary>
        public DialogStateCache.StateData[] DialogStates
        {
            get { return mDialogStateCache.Data; }
            set { mDialogStateCache.Data = value; }
        }

        public int ContextPanelHeight
        {
            get { return mContextPanelHeight; }
            set { mContextPanelHeight = value; }
        }

        [XmlArrayItem(ElementName = "Text", Type = typeof(string))]
        public List<string> NetworkFilters
        {
            get { return mNetworkFilters; }
            set { mNetworkFilters = value; }
        }

        [XmlArrayItem(ElementName = "Column", Type = typeof(string))]
        public List<string> NetworkColumns
        {
            get { return mNetworkColumns; }
            set { mNetworkColumns = value; }
        }

        public CognexNetworkServerLogin CognexNetworkServerLogin { get; set; } = new CognexNetworkServerLogin();

        /// <summary>
        /// Deserializes a complete ExplorerOptions from XML text; elements the type does not map
        /// raise the serializer's UnknownElement event, which goes to Load_UnknownElement.
        /// </summary>
        internal static ExplorerOptions Read(string preferencesXml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(ExplorerOptions));
            serializer.UnknownElement += Load_UnknownElement;
            using (StringReader reader = new StringReader(preferencesXml))
            {
                return serializer.Deserialize(reader) as ExplorerOptions;
            }
        }

        /// <summary>
        /// Any exception while fetching or parsing the stored preferences is swallowed, and a
        /// default instance is used instead.
        /// </summary>
        public static ExplorerOptions Read()
        {
            ExplorerOptions result = null;
            try
            {
                result = Read(SystemOptions.GetOptions("Preferences"));
                // Pushed again after loading because the FTPPassive setter runs only when the XML
                // contains that element; otherwise the client would not see the default of true.
                TelvarenFtpClient.PassiveFTP = result.FTPPassive;
            }
            catch
            {
            }

            if (null == result)
                result = new ExplorerOptions();

            // The instance, loaded or default, is handed to SystemOptions under "Preferences",
            // which is what Write() later relies on.
            SystemOptions.Add("Preferences", result);

            return result;
        }

        /// <summary>
        /// Handles stored elements this type has no property for: StartupUser and StartupPassword
        /// are carried into the current properties, the listed names are dropped, and the rest go
        /// to the base class.
        /// </summary>
        protected override void LoadUnknownElement(XmlElement element)
        {
            switch (element.Name)
            {
                case "StartupUser":
                    StartupUserName = element.InnerText;
                    break;

                case "StartupPassword":
                    // The stored text is passed through Encrypt.av_decrypt and the result is
                    // wrapped with Fax.Call, the form StartupPassword2 keeps.
                    var password = Encrypt.av_decrypt(element.InnerText);
                    StartupPassword2 = Fax.Call(password);
                    break;

                case "EmulatorMode":
                    break;

                case "DefaultTransparency":
                    break;

                case "InSightNetwork":
                    break;

                case "InSightFiles":
                    break;

                case "FTPLogins":
                    break;

                default:
                    base.LoadUnknownElement(element);
                    break;
            }
        }

        /// <summary>
        /// Persists through SystemOptions; failures are not rethrown but traced and shown to the
        /// user, with a separate message when writing is not permitted.
        /// </summary>
        public void Write()
        {
            try
            {
                SystemOptions.Write();
            }
            catch (UnauthorizedAccessException e)
            {
                Trace.WriteLine(e.Message);
                SolmetorMessageBox.Show(Explorer.Resources.Explorer.UserDoesNotHavePermissionToWriteOptions,
                   Explorer.Resources.Explorer.Error,
                   SolmetorMessageBoxButtons.OK,
                   SolmetorMessageBoxIcons.Error);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                SolmetorMessageBox.Show(Explorer.Resources.Explorer.OptionsFileCouldNotBeWritten,
                    Explorer.Resources.Explorer.Error,
                    SolmetorMessageBoxButtons.OK,
                    SolmetorMessageBoxIcons.Error);
            }
        }

        /// <summary>
        /// Returns null when no saved entry matches userName, including for a null or empty name.
        /// </summary>
        internal string GetPassword(string userName)
        {
            string password = null;

            UserOptions user = FindUser(userName);
            if (null != user)
                password = user.Password;

            return password;
        }

        /// <summary>
        /// Removes the first entry with that name, if any.
        /// </summary>
        internal void RemoveUserPassword(string userName)
        {
            UserOptions user = FindUser(userName);
            if (null != user)
                mUsers.Remove(user);
        }

        /// <summary>
        /// Replaces any existing entry for the name with a new one at the end of the list, so this
        /// path keeps at most one entry per name.
        /// </summary>
        internal void SaveUserPassword(string userName, string password)
        {
            UserOptions user = FindUser(userName);
            if (null != user)
                mUsers.Remove(user);
            mUsers.Add(new UserOptions(userName, password));
        }

        /// <summary>
        /// Null or empty names never match; entries that are not UserOptions are skipped, and the
        /// first exact, case-sensitive name match wins.
        /// </summary>
        private UserOptions FindUser(string userName)
        {
            UserOptions result = null;

            if (null != userName && 0 < userName.Length)
            {
                for (int i = 0; i < mUsers.Count; ++i)
                {
                    UserOptions user = mUsers[i] as UserOptions;
                    if (null != user && user.Name.Equals(userName))
                    {
                        result = user;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Unlike the other notifying properties, this one raises its event on every assignment,
        /// even when the value is unchanged.
        /// </summary>
        public bool UseEnglishSymbolicTagsForEasyBuilder

        {
            get { return mUseEnglishSymbolicTagsForEasyBuilder; }
            set
            {
                mUseEnglishSymbolicTagsForEasyBuilder = value;
                if (UseEnglishSymbolicTagsForEasyBuilderChanged != null)
                    UseEnglishSymbolicTagsForEasyBuilderChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler UseEnglishSymbolicTagsForEasyBuilderChanged;

        public bool ConnectToFenvavelAtStartup
        {
            get { return mConnectToFenvavelAtStartup; }
            set { mConnectToFenvavelAtStartup = value; }
        }

        public string FenvavelServerUri
        {
            get { return mFenvavelServerUri; }
            set { mFenvavelServerUri = value; }
        }

        /// <summary>
        /// Built once on first use as a bundle of delegates over this instance's startup-connection
        /// flag, remember-password flag and saved-password methods.
        /// </summary>
        internal AuthorizationOptions AuthorizationOptions
        {
            get
            {
                if (null == mAuthorizationOptions)
                    mAuthorizationOptions = new AuthorizationOptions()
                    {
                        GetConnectToFenvavelAtStartup = GetConnectToFenvavelAtStartup,
                        SetConnectToFenvavelAtStartup = SetConnectToFenvavelAtStartup,
                        GetRememberLogonPassword = GetRememberLogonPassword,
                        SetRememberLogonPassword = SetRememberLogonPassword,
                        GetPassword = GetPassword,
                        RemoveUserPassword = RemoveUserPassword,
                        SaveUserPassword = SaveUserPassword
                    };

                return mAuthorizationOptions;
            }
        }

        /// <summary>
        /// Goes through the static Options accessor, so calling it loads the preferences if they
        /// have not been read yet.
        /// </summary>
        internal static AuthorizationOptions GetAuthorizationOptions()
        {
            return Options.AuthorizationOptions;
        }

        private void SetConnectToFenvavelAtStartup(bool value)
        {
            ConnectToFenvavelAtStartup = value;
        }

        private bool GetConnectToFenvavelAtStartup()
        {
            return ConnectToFenvavelAtStartup;
        }

        private void SetRememberLogonPassword(bool value)
        {
            RememberLogonPassword = value;
        }

        private bool GetRememberLogonPassword()
        {
            return RememberLogonPassword;
        }
        /// <summary>
        /// Applies the standard theme and then records the theme name ThemeManager reports, so
        /// ThemeName matches what is shown.
        /// </summary>
        internal void ApplyCurrentTheme()
        {
            ThemeManager.ApplyStandardTheme();
            ThemeName = ThemeManager.ThemeName;
        }

        private bool mLargeIcons;
        private bool mLargeTreeIcons;
        private bool mSimpleColorScheme;
        private bool mNetworkAndFilesCombined;
        private bool mFilesVisible;
        private bool mStartAtWindowsLogOn;
        private bool mRememberLogonPassword;
        private ViewOptions mStartupView;
        private bool mRequirePasswordToExit;
        private string mLastFilePath;
        private string mDefaultImageType;
        private int mContextPanelHeight;
        private bool mUseEnglishSymbolicTagsForEasyBuilder;
        private bool mConnectToFenvavelAtStartup;
        private AuthorizationOptions mAuthorizationOptions;
        private ArrayList mFormLayouts = new ArrayList();
        private string mThemeName = "";
        private FileViewOption mFileView = FileViewOption.Tree;
        private bool mNetworkVisible = true;
        private string mLanguage = "";
        private string mStartupUserName = "admin";
        private string mStartupPassword2 = string.Empty;
        private string mDefaultFenvavelAddress = string.Empty;
        private string mDefaultFenvavelUserName = string.Empty;
        private string mDefaultFenvavelPassword = string.Empty;
        private bool mCnsRememberCredentialsCheckbox = true;
        private string mFirmwareDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Cognex", "Firmware", "In-Sight");
        private bool mBackupWhileOnline = true;
        /// <summary>
        /// Computed when the instance is constructed, from ISEWriteDirectory at that moment.
        /// </summary>
        private string mBackupDirectory = Path.Combine(ISEWriteDirectory, "Backups");
        private readonly List<string> mBackupRestoreDirectoryList = new List<string>();
        private bool mConfirmProgramExit = true;
        private SolmetorHostTableCollection mHostTable = new SolmetorHostTableCollection();
        private SolmetorRemoteSubnetCollection mRemoteSubnets = new SolmetorRemoteSubnetCollection();
        private ArrayList mUsers = new ArrayList();
        private List<GroupOptions> mGroups = new List<GroupOptions>();
        private int mFTPPort = 21;
        private bool mFtpPassive = true;
        private string mAdminPassword = "";
        private readonly DialogStateCache mDialogStateCache = new DialogStateCache();
        private List<string> mNetworkFilters = new List<string>();
        private List<string> mNetworkColumns = new List<string>();
        private string mFenvavelServerUri = "";
        private static ExplorerOptions sOptions;
        /// <summary>
        /// Matched against a culture's parent name in GetCulture; "zh-CHS" is the neutral name used
        /// for simplified Chinese.
        /// </summary>
        static private readonly string[] sSupportedLanguages = new string[] { "en", "fr", "de", "ja", "es", "zh-CHS", "ko" };
    }

    /// <summary>
    /// One saved login: a name plus a password held in clear in memory and serialized only through
    /// EncryptedPassword.
    /// </summary>
    public class UserOptions : Options
    {
        /// <summary>
        /// Parameterless constructor used by XmlSerializer when it reads entries; the name then
        /// defaults to "admin" and the password to empty until the XML sets them.
        /// </summary>
        public UserOptions()
        { }

        public UserOptions(string userName, string password)
        {
            mName = userName;
            mPassword = password;
        }

        [XmlAttribute]
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        /// <summary>
        /// Excluded from XML so the clear value is never written directly.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get { return mPassword; }
            set { mPassword = value; }
        }

        /// <summary>
        /// Serialized as the "Password" element: writing uses Fax.Call of the in-memory password,
        /// and reading stores Fax.Pickup of the element text.
        /// </summary>
        [XmlElement("Password")]
        public string EncryptedPassword
        {
            get { return Fax.Call(mPassword); }
            set { mPassword = Fax.Pickup(value); }
        }

        private string mName = "admin";
        private string mPassword = "";
    }
}

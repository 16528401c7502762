/*
 * Holds the Application Wizard's settings for a generated vision application and lays its tab
 * design out as Windows Forms controls. CogDesignerApplicationInfo owns CogDesignerGUITab objects,
 * which own job items or groups of job items. Changed events bubble up from items through groups
 * and tabs, and the application info answers them only by setting its dirty flag. Saving writes
 * custom ISerializable key/value pairs with paths made relative to the settings file; loading
 * makes them absolute again and calls PostLoadActions to hook the events. CogApplicationLayout
 * pairs each designer object with a layout object in a hashtable, and CogTabLayout builds a
 * TabPage per tab and stacks each valid item down it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.ApplicationWizard.Core.Resources;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
    /// <summary>
    /// Every setter compares before assigning and sets _isDirty only on a real change, so assigning
    /// the same value leaves IsDirty alone. VppFilename is the only property that also raises the
    /// changed event inherited from CogChangedEventBase.
    /// </summary>
    [Serializable]
    public class CogDesignerApplicationInfo : CogChangedEventBase, ICloneable, ISerializable, IDisposable
    {
        /// <summary>
        /// State flags passed to OnChanged. SfVppFilename is bit 0 (value 1), and the protected
        /// SfNextSf is bit 1 (value 2), the first bit this class leaves unused.
        /// </summary>
        const long Sf0 = 1L;
        public const long SfVppFilename = Sf0 << 0;
        protected const long SfNextSf = Sf0 << 1;

        #region Public interface

        /// <summary>
        /// Besides its own value, the VPP file name feeds the defaults of ApplicationName and
        /// ApplicationOutputDirectory, so changing it can change what those getters return.
        /// </summary>
        public string VppFilename
        {
            get { return _vppFilename; }
            set 
            { 
                if (_vppFilename != value)
                {
                    _vppFilename = value;
                    OnChanged(SfVppFilename);
                    _isDirty = true;
                }
            }
        }

        public String ApplicationName
        {
            // A null or empty stored name falls back to the VPP file name without extension, or to
            // "VisionApplication" when there is no VPP file. For example, VppFilename
            // "C:\jobs\Inspect.vpp" gives "Inspect".
            get { return (_applicationName == null || _applicationName == "") ? DefaultApplicationName() : _applicationName; }
            set 
            {
                // Surrounding whitespace is trimmed and a blank result is stored as null, so
                // assigning "  " clears the name and the getter shows the default again.
                string v = value;
                if (v != null) v = v.Trim();
                if (v == "") v = null;
                if (_applicationName != v)
                {
                    _applicationName = v; 
                    _isDirty = true;
                }
            }
        }
        public CogConfigurationModeAccess SelectedConfigurationModeAccess { 
            get { return _selectedConfigurationModeAccess; }
            set { if (_selectedConfigurationModeAccess != value) { _selectedConfigurationModeAccess = value; _isDirty = true; } }
        }
        public CogSourceLanguage SelectedSourceLanguage
        { 
            get { return _selectedSourceLanguage; }
            set 
            { 
                CogSourceLanguage newValue = value;
                // Raw values not defined in CogSourceLanguage are replaced: 1 becomes CSharp, 2
                // becomes VB and anything else becomes NoSource. The user is shown a warning
                // naming the old and new choice through myDisplayMessage.
                if ( !Enum.IsDefined( typeof( CogSourceLanguage ), value ) )
                {
                    string oldValueString = string.Empty;
                    string newValueString = string.Empty;
                    
                    if ( (CogSourceLanguage)1 == value )
                    {
                        newValue = CogSourceLanguage.CSharp;
                        oldValueString = "Visual Studio 2005 C#";
                        newValueString = "Visual Studio 2010 / 2012 / 2013 C#";
                    }
                    else if ( (CogSourceLanguage)2 == value )
                    {
                        newValue = CogSourceLanguage.VB;
                        oldValueString = "Visual Studio 2005 VB.NET";
                        newValueString = "Visual Studio 2010 / 2012 / 2013 VB.NET";
                    }
                    else
                    {
                        // Here the old-choice string stays empty, so the message names only the
                        // replacement.
                        newValue = CogSourceLanguage.NoSource;
                        newValueString = CogLocalizer.GetString( typeof( CogResourceKeys ), CogResourceKeys.RkNoSourceCode );
                    }
                    
                    myDisplayMessage( 
                        string.Format( 
                              CogLocalizer.GetString( typeof( CogResourceKeys ), CogResourceKeys.RkSrcCodeLangNotSupported ), 
                              oldValueString, 
                              newValueString ), 
                              "Application Wizard", 
                              MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                }

                // The comparison uses the mapped value, so an undefined value that maps to the
                // current language still shows the message but does not set IsDirty.
                if ( _selectedSourceLanguage != newValue )
                {
                    _selectedSourceLanguage = newValue;
                    _isDirty = true;
                }
                return;
            }
        }

        public CogDesignerGUITab[] Tabs
        {
            get { return _tabs; }
            set 
            {
                // Unhooking must run while _tabs still holds the old array, and hooking after the
                // assignment. That way the info stops listening to tabs it no longer owns and
                // starts listening to the new ones. Replacing an element inside the same array
                // instance is not noticed here.
                if (_tabs != value)
                {
                    HookChanged(false);
                    _tabs = value;
                    HookChanged(true);
                    _isDirty = true;
                }
            }
        }

        public String ApplicationTemplateDirectory
        {
			get 
			{
				// A null directory falls back to CogDesignerTemplate.DefaultTemplateDirectory.
				return _applicationTemplateDirectory != null ? _applicationTemplateDirectory : CogDesignerTemplate.DefaultTemplateDirectory;
			}
            set 
            {
                if (_applicationTemplateDirectory != value)
                {
                    _applicationTemplateDirectory = value;
                    // Dropping the cached template makes the next GetTemplate call build one from
                    // the new directory.
                    _cachedTemplate = null;
                    _isDirty = true;
                }
            }
        }

        public string ApplicationOutputDirectory
        {
            // Only null selects the computed default; an empty string is returned as is. The
            // default is recomputed on every read and probes the disk, so it can change between
            // calls once a matching folder is created.
            get { return _applicationOutputDirectory == null ? DefaultOutputDirectory() : _applicationOutputDirectory; }
            set
            {
                if ( _applicationOutputDirectory != value )
                {
                    _applicationOutputDirectory = value;
                    _isDirty = true;
                }
            }
        }

        public string ApplicationExecutableFullPath
        {
            // Derived on every read from the current name, output directory, language and
            // template; it is never stored or serialized.
            get { return ExeNameFromAppName(ApplicationName); }
        }

        /// <summary>
        /// Saved explicitly. When a file lacks this value, the deserialization constructor infers
        /// it from the passwords.
        /// </summary>
        public bool UsePasswords
        {
            get { return _usePasswords; }
            set
            {
                if (_usePasswords != value)
                {
                    _usePasswords = value;
                    _isDirty = true;
                }
            }
        }

        public string DefaultAdministratorPassword
        {
            get { return _defaultAdministratorPassword; }
            set 
            { 
                if (_defaultAdministratorPassword != value)
                {
                    _defaultAdministratorPassword = value; 
                    _isDirty = true;
                }
            }
        }

        public string DefaultSupervisorPassword
        {
            get { return _defaultSupervisorPassword; }
            set
            {
                if (_defaultSupervisorPassword != value) 
                {
                    _defaultSupervisorPassword = value;
                    _isDirty = true;
                }
            }
        }

        public string LocalizationStringsFilename
        {
            get { return _localizationStringsFilename; }
            set
            {
                if (_localizationStringsFilename != value)
                {
                    _localizationStringsFilename = value;
                    _isDirty = true;
                }
            }
        }

		/// <summary>
		/// Lazily builds the template from ApplicationTemplateDirectory and keeps it until that
		/// directory changes. The cache is not serialized, so a loaded or copied object builds its
		/// own on first use.
		/// </summary>
		public CogDesignerTemplate GetTemplate()
		{
            if (_cachedTemplate == null)
                _cachedTemplate = new CogDesignerTemplate(this.ApplicationTemplateDirectory);

            return _cachedTemplate;
        }

		/// <summary>
		/// Setters and tab Changed events set this flag. LoadFromFile, SaveToFile, the constructors
		/// and outside callers of this setter clear it.
		/// </summary>
		public bool IsDirty
		{
			get { return _isDirty; }
			set { _isDirty = value; }
		}

        public void LoadFromFile(string fname)
        {
            // Any object other than a CogDesignerApplicationInfo is rejected with
            // CogBadFileFormatException before this instance is touched.
            Object obj = CogSerializer.LoadObjectFromFile(fname);
            if (! (obj is CogDesignerApplicationInfo))
                throw new CogBadFileFormatException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkNotContainConfig));

            CogDesignerApplicationInfo info = (CogDesignerApplicationInfo)obj;
            // The order matters. The loaded copy's relative paths are made absolute against the
            // file's folder, and PostLoadActions hooks its deserialized tabs and items. Only then
            // is it copied into this instance, which clones the tabs and hooks the clones through
            // the Tabs setter.
            info.ConvertPaths(false, fname);
            info.PostLoadActions();
            CopyFrom(info);
			// CopyFrom's setters mark the instance dirty, so the flag is cleared afterwards to
			// show that memory matches the file.
			_isDirty = false;
        }

        public void SaveToFile(string fname)
        {
            // Paths are rewritten relative to the target file's folder just for the write and
            // converted back to absolute after it, so the object in memory keeps absolute paths.
            ConvertPaths(true, fname);
            CogSerializer.SaveObjectToFile(this, fname, typeof(BinaryFormatter));
            ConvertPaths(false, fname);
            _isDirty = false;
        }
        

        #endregion
        #region Constructors
        /// <summary>
        /// Sets the defaults shared by the default and deserialization constructors: QuickBuild
        /// access, VB source and an empty tab array. The name, directories and localization file
        /// are set to null so their getters compute defaults. Tabs goes through its setter, which
        /// unhooks any current tabs first.
        /// </summary>
        private void Reset()
        {
            _vppFilename = "";
            _applicationName = null;
            _selectedConfigurationModeAccess = CogConfigurationModeAccess.QuickBuild;
            _selectedSourceLanguage = CogSourceLanguage.VB;
            _applicationTemplateDirectory = null;
            _applicationOutputDirectory = null;
            _usePasswords = false;
            _defaultAdministratorPassword = "";
            _defaultSupervisorPassword = "";
            _localizationStringsFilename = null;             
            Tabs = new CogDesignerGUITab[0];

            // Reset leaves the object dirty; each constructor that calls it decides the final
            // value.
            _isDirty = true;
            _cachedTemplate = null;
        }

        public CogDesignerApplicationInfo()
        {
            Reset();
            // A freshly built object counts as unchanged until something is set.
            _isDirty = false;
        }

        /// <summary>
        /// Starts from all-null fields rather than Reset and takes every value through CopyFrom's
        /// setters. Because the cloned tab array is always a new instance and differs from the null
        /// field, the copy always ends up with IsDirty true.
        /// </summary>
        public CogDesignerApplicationInfo(CogDesignerApplicationInfo info)
        {
            CopyFrom(info);
        }

        /// <summary>
        /// Signature matching MessageBox.Show(text, caption, buttons, icon). The static
        /// myDisplayMessage instance is how the SelectedSourceLanguage setter shows its warning.
        /// </summary>
        public delegate DialogResult DisplayMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
        [NonSerialized] private static DisplayMessage myDisplayMessage = new DisplayMessage(System.Windows.Forms.MessageBox.Show);

        #endregion
        #region Implementation
        private string ExeNameFromAppName(string appname)
        {
            string exe = "";
            foreach (char c in appname)
            {
                if (char.IsLetterOrDigit(c)) exe += c;
            }
            exe.Trim();
            if (exe == "") exe = "VisionApplication";
            exe += ".exe";
              
            string ends = CogPathConverter.NormalizeFilename(this.ApplicationOutputDirectory);
            ends += System.IO.Path.DirectorySeparatorChar;

            // Only languages that produce source get a bin folder. Calling GetTemplate here may
            // construct and cache the template.
            if (this.SelectedSourceLanguage != CogSourceLanguage.NoSource)
			{
				ends += GetTemplate().TemplatePlugin.GetBinDirForLanguage(this.SelectedSourceLanguage);
				ends += System.IO.Path.DirectorySeparatorChar;
			}
            ends += exe;

            return ends;
        }

        /// <summary>
        /// Without a VPP file the default is the empty string. Otherwise it is the first of
        /// appwizard1, appwizard2, and so on, beside the VPP file that is neither an existing
        /// folder nor a file. For example, with C:\jobs\a.vpp and an existing C:\jobs\appwizard1,
        /// it returns C:\jobs\appwizard2.
        /// </summary>
        private string DefaultOutputDirectory()
        {
            if (VppFilename == null || VppFilename == "") return "";
            string dir = System.IO.Path.GetDirectoryName(VppFilename);
            // A VPP name with no folder part leaves dir empty, so the candidate is a bare relative
            // name such as appwizard1. A null from GetDirectoryName is treated the same way.
            if (dir == null)
                dir = "";
            else if (dir != "")
				dir = CogPathConverter.NormalizeFilename(dir) + System.IO.Path.DirectorySeparatorChar;

            int ap = 0;
            bool done = false;
            string defName = null;
            while (!done)
            {
                ap++;
                defName = dir + "appwizard" + ap;
                done = !Directory.Exists(defName) && !File.Exists(defName);
            }

            return defName;
        }

        private string DefaultApplicationName()
        {
            if (_vppFilename == null || _vppFilename == "")
                return "VisionApplication";
            else
                return System.IO.Path.GetFileNameWithoutExtension(_vppFilename);
        }

        /// <summary>
        /// Copies info's raw fields, not its computed getter values, so unset names and directories
        /// stay unset and keep following defaults in the copy. Values go through this instance's
        /// setters, so dirty tracking and the source-language check apply. Tabs are deep copied
        /// with Clone, so the two objects share no tab objects, and every entry of info's tab array
        /// must be non-null.
        /// </summary>
        protected virtual void CopyFrom(CogDesignerApplicationInfo info)
        {
            if (this == info)
                return;

            // The setters run between SuspendChangedEvent and ResumeAndRaiseChangedEvent. The
            // resume call is reached on every copy, whether or not any value differed.
            SuspendChangedEvent();
            
            this.VppFilename = info._vppFilename;
            this.ApplicationName = info._applicationName;
            this.SelectedConfigurationModeAccess = info._selectedConfigurationModeAccess;
            this.SelectedSourceLanguage = info._selectedSourceLanguage;
            this.ApplicationOutputDirectory = info._applicationOutputDirectory;
            this.ApplicationTemplateDirectory = info._applicationTemplateDirectory;
            this.UsePasswords = info._usePasswords;
            this.DefaultAdministratorPassword = info._defaultAdministratorPassword;
            this.DefaultSupervisorPassword = info._defaultSupervisorPassword;
            this.LocalizationStringsFilename = info._localizationStringsFilename;

            CogDesignerGUITab[] tabs = new CogDesignerGUITab[info._tabs.Length];
            for (int i = 0; i < tabs.Length; ++i)
            {
                tabs[i] = (CogDesignerGUITab)info._tabs[i].Clone();
            }
            this.Tabs = tabs;

            ResumeAndRaiseChangedEvent();
        }

        /// <summary>
        /// Rewrites the four path fields in place against the folder of rootfname: relative when
        /// makeRelative is true, absolute otherwise. The two directory fields are normalized by
        /// CogPathConverter before conversion.
        /// </summary>
        void ConvertPaths(bool makeRelative, string rootfname)
        {
            string relativeroot = System.IO.Path.GetDirectoryName(rootfname);

            _vppFilename = ConvertPath(_vppFilename, makeRelative, relativeroot);
            string fn = CogPathConverter.NormalizeFilename(_applicationTemplateDirectory);
            _applicationTemplateDirectory = ConvertPath(fn, makeRelative, relativeroot);
            // An output directory equal to the settings file's own folder is left untouched in
            // both directions.
            if (_applicationOutputDirectory != relativeroot)
            {
                fn = CogPathConverter.NormalizeFilename(_applicationOutputDirectory);
                _applicationOutputDirectory = ConvertPath(fn, makeRelative, relativeroot);
            }
            _localizationStringsFilename = ConvertPath(_localizationStringsFilename, makeRelative, relativeroot);
        }

        /// <summary>
        /// Null and empty paths pass through unchanged, so unset fields stay unset and keep their
        /// computed defaults.
        /// </summary>
        static string ConvertPath(string fname, bool makeRelative, string relativeRoot)
        {
            if (fname == null || fname == "") return fname;
            else if (makeRelative)
                return CogPathConverter.ConvertFilenameToRelative(fname, relativeRoot);
            else
                return CogPathConverter.ConvertFilenameToAbsolute(fname, relativeRoot);
        }

        /// <summary>
        /// A Changed event from an owned tab only marks the settings dirty; it does not raise this
        /// object's own changed event.
        /// </summary>
        void HandleChanged(object sender, EventArgs e)
        {
            _isDirty = true;
        }

        /// <summary>
        /// Adds or removes HandleChanged on each non-null tab of the current array. Removing a
        /// handler that was never added does nothing, so unhooking an unhooked array has no effect.
        /// </summary>
        void HookChanged(bool hook)
        {
            if (_tabs != null)
                foreach(CogDesignerGUITab tab in _tabs)
                    if (tab != null) 
                    {
                        if (hook)
                            tab.Changed += new EventHandler(HandleChanged);
                        else
                            tab.Changed -= new EventHandler(HandleChanged);
                    }
        }

        /// <summary>
        /// Deserialization assigns _tabs without hooking, so this subscribes to each tab and lets
        /// each tab hook its own items. Each call adds another subscription, so it runs once, from
        /// LoadFromFile.
        /// </summary>
        void PostLoadActions()
        {
            if (_tabs != null)
                foreach (CogDesignerGUITab e in _tabs)
                    if (e != null)
                    {
                        e.Changed += new System.EventHandler(HandleChanged);
                        e.PostLoadActions();
                    }
        }
        #endregion
        #region ICloneable Members

        /// <summary>
        /// Returns a deep copy through the copy constructor; the copy starts dirty.
        /// </summary>
        public Object  Clone()
        {
            return new CogDesignerApplicationInfo(this);
        }

        #endregion
        #region ISerializable Members

        /// <summary>
        /// Reset first supplies defaults, then each saved value is read under the key GetObjectData
        /// writes. Strings go straight to fields, but SelectedSourceLanguage goes through its
        /// setter so undefined saved values are mapped, which can show a message box during load.
        /// </summary>
        public CogDesignerApplicationInfo(SerializationInfo info, StreamingContext context)
        {
            Reset();
            
            _vppFilename = info.GetString("VppFilename");
            _applicationName = info.GetString("ApplicationName");
            _selectedConfigurationModeAccess = (CogConfigurationModeAccess)info.GetValue("SelectedConfigurationModeAccess", typeof(CogConfigurationModeAccess));
            SelectedSourceLanguage = (CogSourceLanguage)info.GetValue("SelectedSourceLanguage", typeof(CogSourceLanguage));
            _applicationTemplateDirectory = info.GetString("ApplicationTemplateDirectory");
            _applicationOutputDirectory = info.GetString("ApplicationOutputDirectory");
            _defaultAdministratorPassword = info.GetString("DefaultAdministratorPassword");
            _defaultSupervisorPassword = info.GetString("DefaultSupervisorPassword");
            _localizationStringsFilename = info.GetString("LocalizationStringsFilename");
            try
            {
                // A file without the UsePasswords key makes GetBoolean throw
                // SerializationException. Passwords are then on exactly when either saved password
                // is non-empty.
                _usePasswords = info.GetBoolean("UsePasswords");
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                _usePasswords = (_defaultAdministratorPassword != "") || (_defaultSupervisorPassword != "");
            }
            // The tab array is assigned without hooking; LoadFromFile calls PostLoadActions
            // afterwards to subscribe.
            _tabs = (CogDesignerGUITab[])info.GetValue("TabsArray", typeof(CogDesignerGUITab[]));

            _isDirty = false;
        }

        /// <summary>
        /// Writes every serialized field under the keys the deserialization constructor reads; the
        /// dirty flag and cached template are not saved. A derived class can override it to add
        /// values.
        /// </summary>
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("VppFilename", _vppFilename);
            info.AddValue("ApplicationName", _applicationName);
            info.AddValue("SelectedConfigurationModeAccess", _selectedConfigurationModeAccess);
            info.AddValue("SelectedSourceLanguage", _selectedSourceLanguage);
            info.AddValue("ApplicationTemplateDirectory", _applicationTemplateDirectory);
            info.AddValue("ApplicationOutputDirectory", _applicationOutputDirectory);
            info.AddValue("UsePasswords", _usePasswords);
            info.AddValue("DefaultAdministratorPassword", _defaultAdministratorPassword);
            info.AddValue("DefaultSupervisorPassword", _defaultSupervisorPassword);
            info.AddValue("LocalizationStringsFilename", _localizationStringsFilename);
            info.AddValue("TabsArray", _tabs);
        }  // GetObjectData

        /// <summary>
        /// The explicit interface member forwards to the protected virtual method, so an override
        /// is what the formatter ends up calling.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(info, context);
        }

        #endregion
        #region IDisposable

        /// <summary>
        /// Only detaches this object's handlers from its tabs; the tabs keep their own
        /// subscriptions to their items.
        /// </summary>
        public void Dispose()
        {
            HookChanged(false);
        }
        #endregion
        #region Serialized Members
        /// <summary>
        /// Raw stored values. Null in the name and directory fields means the getters compute a
        /// default.
        /// </summary>
        String _vppFilename;
        String _applicationName;
        CogConfigurationModeAccess _selectedConfigurationModeAccess;
        CogSourceLanguage _selectedSourceLanguage;
        CogDesignerGUITab[] _tabs;
        String _applicationTemplateDirectory;
        String _applicationOutputDirectory;
        bool _usePasswords;
        String _defaultAdministratorPassword;
        String _defaultSupervisorPassword;
        String _localizationStringsFilename; 
        #endregion
        #region Private Members
        /// <summary>
        /// Neither field is written by GetObjectData.
        /// </summary>
        bool _isDirty;
		CogDesignerTemplate _cachedTemplate;
		#endregion
    }

    /// <summary>
    /// A single wizard tab: job index, caption, access level and items. Every setter raises Changed
    /// only on a real change, and item Changed events are re-raised as the tab's own, so one
    /// subscription on the tab sees changes to any item.
    /// </summary>
    [Serializable]
	public class CogDesignerGUITab : ICloneable, ISerializable, IDisposable
    {
        /// <summary>
        /// Raised with the tab itself as sender, including when forwarded from an item.
        /// </summary>
        internal event EventHandler Changed;

        #region Public interface
        public int JobIndex {
            get { return _jobIndex; }
            set { if (_jobIndex != value) { _jobIndex = value; OnChanged(); } }
        }

        public string Caption
        {
            get { return _caption; }
            set {
                if (_caption != value)
                {
                    _caption = value;
                    OnChanged();
                }
            }
        }

        public CogDesignerGUIItem[] Items
        {
            get { return _items; }
            set { 
                if (_items != value)
                {
                    // Unhooks the old array before replacing it and hooks the new one after,
                    // mirroring the application info's Tabs setter.
                    HookItems(false);
                    _items = value;
                    HookItems(true);
                    OnChanged();
                }
            }
        }

        public CogAccessLevel AccessLevel 
        {
            get { return _accessLevel; }
            set
            {
                if (_accessLevel != value)
                {
                    _accessLevel = value;
                    OnChanged();
                }
            }
        }

        #endregion
        #region Constructors
        
        /// <summary>
        /// Uses the Items setter so an empty, hooked array is in place. Reset runs before any
        /// subscriber exists, so the Changed raised here reaches nobody.
        /// </summary>
        private void Reset()
        {
            _jobIndex = 0;
            _caption = "";
            _accessLevel = CogAccessLevel.Operator;
			Items = new CogDesignerGUIItem[0];
        }

        public CogDesignerGUITab()
        {
            Reset();
        }

        /// <summary>
        /// Copies the scalar fields directly, without raising Changed, and deep clones each item so
        /// the copy owns its own items; every item in obj must be non-null. The new tab's Changed
        /// event has no subscribers until an owner hooks it.
        /// </summary>
        public CogDesignerGUITab(CogDesignerGUITab obj)
        {
            _jobIndex = obj._jobIndex;
            _caption = obj._caption;
            _accessLevel = obj._accessLevel;

            CogDesignerGUIItem[] items = new CogDesignerGUIItem[obj.Items.Length];
            for(int i = 0; i < items.Length; ++i)
                items[i] = (CogDesignerGUIItem)(obj.Items[i].Clone());
            Items = items;
        }

        void OnChanged()
        {
            if (Changed != null) Changed(this, new EventArgs());
        }

        void HandleChanged(object sender, EventArgs e)
        {
            OnChanged();
        }

        /// <summary>
        /// Adds or removes HandleChanged on each non-null item of the current array.
        /// </summary>
        void HookItems(bool hook)
        {
            if (_items != null)
                foreach(CogDesignerGUIItem item in _items)
                    if (item != null)
                    {
                        if (hook)
                            item.Changed += new EventHandler(HandleChanged);
                        else
                            item.Changed -= new EventHandler(HandleChanged);
                    }
        }

        /// <summary>
        /// The deserialization constructor assigns _items without hooking, so this subscribes to
        /// each item and then lets the item run its own post-load work.
        /// </summary>
        internal void PostLoadActions()
        {
            if (_items != null)
                foreach (CogDesignerGUIItem e in _items)
                    if (e != null)
                    {
                        e.Changed += new System.EventHandler(HandleChanged);
                        e.PostLoadActions();
                    }
        }
        #endregion
        #region ICloneable Members

        public Object Clone()
        {
            return new CogDesignerGUITab(this);
        }

        #endregion
        #region ISerializable Members

        /// <summary>
        /// Reset runs first so the fields have defaults. The property setters used here raise
        /// Changed, but no handler is attached yet. Items goes straight to the field and is hooked
        /// later by PostLoadActions.
        /// </summary>
        public CogDesignerGUITab(SerializationInfo info, StreamingContext context)
        {
			Reset();	

			JobIndex = (int)info.GetInt32("JobIndex");
            Caption = (string)info.GetString("Caption");
            AccessLevel = (CogAccessLevel)info.GetValue("AccessLevel", typeof(CogAccessLevel));
            _items = (CogDesignerGUIItem[])info.GetValue("ItemsArray", typeof(CogDesignerGUIItem[]));
        }

        /// <summary>
        /// Keys must match those read by the deserialization constructor.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("JobIndex", JobIndex);
            info.AddValue("Caption", Caption);
            info.AddValue("AccessLevel", AccessLevel);
            info.AddValue("ItemsArray", Items);
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            HookItems(false);
        }
        #endregion
        #region Private Members
        int _jobIndex;
        string _caption;
        CogDesignerGUIItem[] _items;
        CogAccessLevel _accessLevel;
        #endregion
    }

    /// <summary>
    /// Base for tab items: holds the caption and control type, raises Changed on real changes, and
    /// leaves cloning and validity to derived classes. GetObjectData is public and not virtual;
    /// derived classes hide it with new and list ISerializable again. By C# interface
    /// re-implementation, the formatter therefore calls the derived method, which calls this one
    /// first.
    /// </summary>
    [Serializable]
    public abstract class CogDesignerGUIItem : ICloneable, ISerializable, ICogDesignerGUIItem
    {
        internal event EventHandler Changed;

        #region Public interface
        public string Caption {
            get { return _caption;  }
            set {
                if (_caption != value)
                {
                    _caption = value;
                    OnChanged();
                }
            }
        }

        public CogDesignerGUIItemType ControlType
        {
            get { return _controlType; }
            set {
                if (_controlType != value)
                {
                    _controlType = value;
                    OnChanged();
                }
            }
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Private, so each derived class's Reset is a separate method that leaves these two fields
        /// alone.
        /// </summary>
        private void Reset()
        {
            _caption = "";
            _controlType = CogDesignerGUIItemType.Default;
        }

        public CogDesignerGUIItem()
        {
            Reset();
        }
        #endregion

        #region ICloneable Members

        public abstract Object Clone();

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Derived deserialization constructors chain here first, so Caption and ControlType are
        /// read before the derived fields.
        /// </summary>
        public CogDesignerGUIItem(SerializationInfo info, StreamingContext context)
        {
			Reset();	

			Caption = (string)info.GetString("Caption");
            ControlType = (CogDesignerGUIItemType)info.GetValue("ControlType", typeof(CogDesignerGUIItemType));
        }

        /// <summary>
        /// Does nothing here; CogDesignerGUIGroupItem overrides it to hook its job items.
        /// </summary>
        public virtual void PostLoadActions()
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Caption", Caption);
            info.AddValue("ControlType", ControlType);
        }

        /// <summary>
        /// Protected so derived setters raise the same event, with the item itself as sender.
        /// </summary>
        protected void OnChanged()
        {
            if (Changed != null) Changed(this, new EventArgs());
        }

        #endregion

        #region ICogDesignerGUIItem Members

        /// <summary>
        /// CogTabLayout asks this before laying an item out; invalid items are skipped with a
        /// warning.
        /// </summary>
        public abstract bool IsValid();

        #endregion
        #region Private Members
        string _caption;
        CogDesignerGUIItemType _controlType;
        #endregion
    }

    /// <summary>
    /// Item bound to one job: index, path, path type, widget data and flags. A default-constructed
    /// item has JobIndex -1 and an empty path, so IsValid reports false until both are set and a
    /// non-default control type is chosen.
    /// </summary>
    [Serializable]
    public class CogDesignerGUIJobItem : CogDesignerGUIItem, ISerializable
    {
        #region Public interface

        public int JobIndex
        {
            get { return _jobIndex;  }
            set
            {
                if (_jobIndex != value)
                {
                    _jobIndex = value;
                    OnChanged();
                }
            }
        }

        public string JobPath 
        { 
            get { return _jobPath; }
            set
            {
                if (_jobPath != value)
                {
                    _jobPath = value;
                    OnChanged();
                }
            }
        }

        public CogJobPathType PathType
        {
            get { return _pathType; }
            set
            {
                if (_pathType != value)
                {
                    _pathType = value;
                    OnChanged();
                }
            }
        }

        public String ControlWidgetData
        {
            get { return _controlWidgetData; }
            set
            {
                if (_controlWidgetData != value)
                {
                    _controlWidgetData = value;
                    OnChanged();
                }
            }
        }

        public CogJobItemFlags ItemFlags
        {
            get { return _itemFlags; }
            set
            {
                if (_itemFlags != value)
                {
                    _itemFlags = value;
                    OnChanged();
                }
            }
        }

        #endregion
        #region Constructors

        private void Reset()
        {
            // -1 marks that no job is chosen; IsValid rejects any negative index.
            _jobIndex = -1;
            _jobPath = "";
            _pathType = CogJobPathType.FromUserQueue;
            _formatInfo = "";
            _controlWidgetData = "";
            _itemFlags = CogJobItemFlags.None;
        }

        public CogDesignerGUIJobItem()
        {
            Reset();            
        }

        /// <summary>
        /// The base default constructor runs first and resets caption and type. They are then
        /// copied through the setters, which raise Changed with no subscriber yet. The job fields
        /// are copied directly.
        /// </summary>
        public CogDesignerGUIJobItem(CogDesignerGUIJobItem obj)
        {
            Caption = obj.Caption;
            ControlType = obj.ControlType;
            _jobIndex = obj._jobIndex;
            _jobPath = obj._jobPath;
            _pathType = obj._pathType;
            _formatInfo = obj._formatInfo;
            _controlWidgetData = obj._controlWidgetData;
            _itemFlags = obj._itemFlags;
        }
        #endregion

        #region ICloneable Members

        public override Object Clone()
        {
            return new CogDesignerGUIJobItem(this);
        }
        #endregion
        #region ISerializable Members

        public CogDesignerGUIJobItem(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
			// The base constructor has already read Caption and ControlType. This Reset only
			// touches the job fields, so those values survive.
			Reset();

			JobIndex = (int)info.GetInt32("JobIndex");
            JobPath = (string)info.GetString("JobPath");
            PathType = (CogJobPathType)info.GetValue("PathType", typeof(CogJobPathType));
            ControlWidgetData = (String)info.GetString("ControlWidgetData");
            // ItemFlags is optional in the stream. When the key is missing, the
            // SerializationException is swallowed and the flags stay None from Reset.
            try
            {
                ItemFlags = (CogJobItemFlags)info.GetValue("ItemFlags", typeof(CogJobItemFlags));
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
            }
        }

        /// <summary>
        /// Hides the base method; because the class lists ISerializable again, this is the method
        /// the formatter calls. It writes the base values first, then the job values under the keys
        /// the constructor reads.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("JobIndex", JobIndex);
            info.AddValue("JobPath", JobPath);
            info.AddValue("PathType", PathType);
            info.AddValue("ControlWidgetData", ControlWidgetData);
            info.AddValue("ItemFlags", ItemFlags);
        }

        #endregion

        #region ICogDesignerGUIItem Members

        /// <summary>
        /// Valid only with a non-default control type, a non-negative job index and a path other
        /// than the empty string. For example, a set control type, JobIndex 0 and JobPath "Job1"
        /// pass, while JobIndex -1 fails.
        /// </summary>
        public override bool IsValid()
        {
            if (ControlType == CogDesignerGUIItemType.Default ||
                JobIndex < 0 ||
                JobPath == "")
                return false;

            return true;
        }

        #endregion
        #region Private Members
        int _jobIndex;
        string _jobPath;
        CogJobPathType _pathType;
        string _formatInfo;
        string _controlWidgetData;
        CogJobItemFlags _itemFlags;
        #endregion
    }

    /// <summary>
    /// Item grouping several job items. Each child's Changed is re-raised as the group's own, which
    /// the owning tab re-raises in turn.
    /// </summary>
    [Serializable]
    public class CogDesignerGUIGroupItem : CogDesignerGUIItem, ISerializable, IDisposable
    {
        #region Public interface

        public CogDesignerGUIJobItem[] Items
        {
            get { return _items; }
            set
            {
                // Unhooks the old children before replacing the array and hooks the new ones
                // after.
                if (_items != value)
                {
                    HookItems(false);
                    _items = value;
                    HookItems(true);
                    OnChanged();
                }
            }
        }
        #endregion

        #region Constructors

        private void Reset()
        {
            Items = new CogDesignerGUIJobItem[0];
        }

        public CogDesignerGUIGroupItem()
        {
            Reset();
        }

        /// <summary>
        /// The base default constructor resets caption and type first. The children are deep
        /// cloned, so every entry of obj._items must be non-null.
        /// </summary>
        public CogDesignerGUIGroupItem(CogDesignerGUIGroupItem obj)
        {
            Caption = obj.Caption;
            ControlType = obj.ControlType;

            CogDesignerGUIJobItem[] items = new CogDesignerGUIJobItem[obj._items.Length];
            for (int i = 0; i < items.Length; ++i)
                items[i] = (CogDesignerGUIJobItem)(obj._items[i].Clone());
            Items = items;
        }

        void HandleChanged(object sender, EventArgs e)
        {
            OnChanged();
        }

        void HookItems(bool hook)
        {
            if (_items != null)
                foreach (CogDesignerGUIJobItem item in _items)
                    if (item != null)
                    {
                        if (hook)
                            item.Changed += new EventHandler(HandleChanged);
                        else
                            item.Changed -= new EventHandler(HandleChanged);
                    }
        }
        #endregion
        #region ICloneable Members

        public override Object Clone()
        {
            return new CogDesignerGUIGroupItem(this);
        }

        #endregion
        #region ISerializable Members

        public CogDesignerGUIGroupItem(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Reset();

            // Read straight into the field after Reset, so the children are not hooked until
            // PostLoadActions runs.
            _items = (CogDesignerGUIJobItem[])info.GetValue("ItemsArray", typeof(CogDesignerGUIJobItem[]));
        }

        /// <summary>
        /// Writes the base values and then the children under ItemsArray. The class re-implements
        /// ISerializable, so the formatter calls this method.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("ItemsArray", Items);
        }

        #endregion

        /// <summary>
        /// A group counts as valid only while its control type is Default; its children are not
        /// checked here.
        /// </summary>
        public override bool IsValid()
        {
            if (ControlType != CogDesignerGUIItemType.Default)
                return false;

            return true;
        }

        /// <summary>
        /// Subscribes to each non-null child after deserialization; the owning tab's
        /// PostLoadActions reaches this override through the virtual call.
        /// </summary>
        public override void PostLoadActions()
        {
                if (_items != null)
                    foreach (CogDesignerGUIJobItem e in _items)
                        if (e != null)
                        {
                            e.Changed += new System.EventHandler(HandleChanged);
                        }
        }

        #region IDisposable Members

        public void Dispose()
        {
            HookItems(false);
        }

        #endregion
        #region Private Members
        CogDesignerGUIJobItem[] _items;
        #endregion
    }

    /// <summary>
    /// Drives a layout pass. It keeps a status accumulator and a hashtable from designer objects
    /// (application info, tabs, items) to their layout objects, shared by every layout object
    /// created with this instance.
    /// </summary>
    public class CogApplicationLayout
    {
        public Hashtable LayoutHash { get { return _layoutHash; } }
        public CogWizardStatus Status { get { return _wizardStatus; } }

        CogDesignerApplicationInfo _designerData;
        CogWizardStatus _wizardStatus;
        Hashtable _layoutHash;

        public CogApplicationLayout(CogDesignerApplicationInfo info)
        {
            _designerData = info;
            _wizardStatus = new CogWizardStatus();
            _layoutHash = new Hashtable();            
        }

        // This is the main entry point for the Configuration Mode "compiler".
        public CogWizardStatusCode LayoutAllTabs()
        {
            // Each pass starts from a cleared status and a fresh hashtable, so layout objects from
            // a previous pass are not reused.
            BeginLayout();           

            // A null tab array lays out nothing and returns the status of the just-cleared
            // accumulator.
            if (_designerData.Tabs != null)
            {
                foreach (CogDesignerGUITab designerTab in _designerData.Tabs)
                {
                    LayoutOneTabInternal(designerTab);
                }    
            }

            return _wizardStatus.Overall; 
        }

        /// <summary>
        /// Lays out one tab after the same reset as LayoutAllTabs, so the hashtable then holds only
        /// the application info, this tab and its items.
        /// </summary>
        public CogWizardStatusCode LayoutOneTab(CogDesignerGUITab tab)
        {
            BeginLayout();
            LayoutOneTabInternal(tab);
            return _wizardStatus.Overall; 
        }

        private void BeginLayout()
        {
            _wizardStatus.Clear();
            _layoutHash = new Hashtable();
            // The application info maps to this object, so a lookup of the designer root yields
            // the application layout.
            _layoutHash[_designerData] = this;
        }

        private void LayoutOneTabInternal(CogDesignerGUITab tab)
        {
            // A tab always maps to a CogTabLayout, which GetOrCreateAssociatedLayoutObject creates
            // for tabs.
            CogTabLayout layoutObj = (CogTabLayout)GetOrCreateAssociatedLayoutObject(tab);
            CogWizardStatus tabStatus = layoutObj.AddTabToLayout();
            _wizardStatus.AddStatus(tabStatus);
        }

        /// <summary>
        /// Returns the cached layout object for designer, or creates and caches one by its type
        /// (tab, group item or job item). For example, asking twice for the same tab in one pass
        /// returns the same CogTabLayout. Any other type yields null and nothing is cached.
        /// </summary>
        internal object GetOrCreateAssociatedLayoutObject(object designer)
        {
            object layout = _layoutHash[designer];
            if (layout != null) return layout;

            if (designer is CogDesignerGUITab)
            {
                CogDesignerGUITab tabData = designer as CogDesignerGUITab;
                CogTabLayout layoutTab = new CogTabLayout(this, tabData);
                layout = layoutTab;
            }
            else if (designer is CogDesignerGUIGroupItem)
            {
                CogDesignerGUIGroupItem groupData = designer as CogDesignerGUIGroupItem;
                CogGroupItemLayout layoutGroup = new CogGroupItemLayout(this, groupData);
                layout = layoutGroup;
            }
            else if (designer is CogDesignerGUIJobItem)
            {
                CogDesignerGUIJobItem itemData = designer as CogDesignerGUIJobItem;
                CogJobItemLayout layoutItem = new CogJobItemLayout(this, itemData);
                layout = layoutItem;
            }

            if (layout != null) _layoutHash[designer] = layout;
            return layout;
        }
    }

    // Used by CogApplicationLayout
    public class CogTabLayout : ICogLayoutContainer, ICogLayoutControlAccess
    {
        /// <summary>
        /// _tabPages holds the page built by AddTabToLayout, which clears it first; the last entry
        /// is the current container.
        /// </summary>
        CogApplicationLayout _appLayout;
        CogDesignerGUITab _designerData;
        ArrayList _tabPages;

        public CogTabLayout(
            CogApplicationLayout appLayout,
            CogDesignerGUITab tab)
        {
            _appLayout = appLayout;
            _designerData = tab;
            _tabPages = new ArrayList();
	   }

        #region Reflected Layout Types
        /// <summary>
        /// Null until AddTabToLayout has added a page. NextItemLocation and DefaultItemMaxWidth use
        /// the result without a null check, so they can only be called after that.
        /// </summary>
        public Control GetCurrentContainerControl()
        {
            return _tabPages.Count > 0 ?
                (Control)_tabPages[_tabPages.Count - 1] : null;
        }

        /// <summary>
        /// Places the next item below the last control in the current page, or at the first-item
        /// position on an empty page. For example, a last control at Y 20 with height 30 puts the
        /// next item at (14, 20 + 30 + 14) = (14, 64).
        /// </summary>
        public Point NextItemLocation()
        {
            Point loc = defaultFirstItemLocation();
            
            Control container = GetCurrentContainerControl();            
            Control lastAdded = 
                container.Controls.Count == 0 ?
                null : container.Controls[container.Controls.Count - 1];

            if (lastAdded != null)
                loc.Y = lastAdded.Location.Y + lastAdded.Size.Height + defaultItemSpacingY();
            return loc;
        }
        #endregion

        #region Helpers
        Point defaultFirstItemLocation()
        {
            return new Point(14, 20);
        }

        int defaultItemSpacingY()
        {
            return 14;
        }
        #endregion
        #region ICogLayoutControlAccess Members

        public int DefaultItemMaxWidth()
        {
            Control controlInCurrentContainer = GetCurrentContainerControl();           
            // For example, a 400-pixel-wide page leaves 400 - 2 * 14 - 16 = 356 pixels.
            int spaceWidth = controlInCurrentContainer.Width - defaultFirstItemLocation().X * 2;

            // scrollbar on the right edge
            spaceWidth -= 16;
            return spaceWidth;
        }

        #endregion

        #region ICogLayoutContainer Members

        /// <summary>
        /// Returns the live list of pages, not a copy.
        /// </summary>
        public ArrayList GetLayoutControls()
        {
            return _tabPages;
        }

        #endregion

        /// <summary>
        /// Rebuilds this tab's TabPage from scratch and lays its items out in order. An invalid
        /// item adds a warning naming its caption and is skipped; a valid item whose layout fails
        /// adds its status with the tab caption. Returns this tab's status for the caller to merge
        /// into the overall one.
        /// </summary>
        internal CogWizardStatus AddTabToLayout()
        {
            CogWizardStatus status = new CogWizardStatus();

            _tabPages.Clear();

            TabPage tabPage = new TabPage(_designerData.Caption);
            tabPage.Name = CogLayoutUtilities.MakeControlName(_designerData.JobIndex, _designerData.Caption, tabPage.GetType());
            tabPage.AutoScroll = true;
            _tabPages.Add(tabPage);
            // The page starts at 400 x 350 and only grows in height as items need room.
            tabPage.Size = new System.Drawing.Size(400, 350);

            foreach (CogDesignerGUIItem designerItem in _designerData.Items)
            {
                if (! designerItem.IsValid())
                {
                    status.AddStatus(CogWizardStatusCode.Warning, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkLayoutnotPerf), designerItem.Caption));
                }
                else
                {
                    ICogLayoutItem itemLayout = (ICogLayoutItem)_appLayout.GetOrCreateAssociatedLayoutObject(designerItem);
                    _appLayout.LayoutHash[designerItem] = itemLayout;

                    // enlarge the tab page area, if it is needed
                    Point itemLoc = NextItemLocation();
                    Size itemSz = itemLayout.LayoutSize();
                    int vpad = 32;
                    // Grows the page when the item's bottom plus 32 pixels of padding reaches the
                    // page height. For example, an item at Y 20 with height 320 needs 20 + 320 +
                    // 32 = 372 >= 350, so the page becomes 372 high.
                    if (itemLoc.Y + itemSz.Height + vpad >= tabPage.Size.Height)
                    {
                        tabPage.Size =
                            new Size(tabPage.Size.Width, itemLoc.Y + itemSz.Height + vpad);
                    }

                    // NextItemLocation only moves down for the next item if this call adds
                    // controls to the current page.
                    CogWizardStatusCode status1 = itemLayout.AddToContainer(this);                        
                    if (status1 != CogWizardStatusCode.Success)
                    {
                        status.AddStatus(
                            status1,                             
                            string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkOccured), _designerData.Caption));
                    }
                }                    
            }

            return status;
        }
    }
}

/*
 * Keeps one default-system string and, per address, the names of the single view and the tiled
 * view last applied, in one shared instance that is read from and written to a settings storage
 * service. CurrentSettings loads that instance on first use through ReadCurrentOrDefaultSettings.
 * If there is no storage service, the read fails or it returns null, a fresh instance is used
 * instead. The Set methods change fields and save only when a value differs or a new entry is
 * added. TelvarenDefaultView holds one address's pair of names and puts fixed default names in
 * place of null or empty ones.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.ComponentModel;

#endregion

namespace Cognex.Telvaren.VisionView.Controls
{
    /// <summary>
    /// TelvarenVisionViewLastViewSettings persists name last applied of a default single view, and a default tiled view, per network address.
    /// </summary>
    /// 
    [TelvarenSettingsStorageName("VisionViewLastView")]
    public class TelvarenVisionViewLastViewSettings
    {
        /************************************
         * Data members that should be persisted.
         */

        private string _defaultSystem = String.Empty;

        /// <summary>
        /// Lookups scan this list in order, so if two entries share an address, only the first is
        /// read or updated.
        /// </summary>
        private List<TelvarenDefaultView> _defaultViews = new List<TelvarenDefaultView>();
        
        /************************************
         * Other data members
         */
        private static TelvarenVisionViewLastViewSettings _currentSettings;


        /// <summary>
        /// This constructor is preferrably used only by the serialization code.
        /// </summary>
        /// 
        public TelvarenVisionViewLastViewSettings()
        {
        }

        public string DefaultSystem
        {
            get
            {
                return _defaultSystem;
            }

            set
            {
                // Null is stored as an empty string, so the getter never returns null.
                _defaultSystem = value == null ? String.Empty : value;
            }
        }
        
        public List<TelvarenDefaultView> DefaultViews
        {
            get
            {
                return _defaultViews;
            }

            set
            {
                // Null is replaced with an empty list, so the lookups can iterate without a null
                // check.
                _defaultViews = value == null ? new List<TelvarenDefaultView>() : value ;
            }
        }

        public string DefaultSingleViewName(string addr)
        {
            // The first entry with a matching address wins; if none matches, the same default name
            // that TelvarenDefaultView uses is returned.
            foreach (TelvarenDefaultView defView in _defaultViews)
            {
                if (defView.Address == addr)
                    return defView.SingleViewName;
            }

            return "DefaultSingleSystem";
        }

        /// <summary>
        /// Works like DefaultSingleViewName: the first entry whose address matches exactly gives
        /// its tiled name, and "DefaultMultiSystem" is returned if none matches. A null address
        /// never matches a stored entry, because Address stores null as an empty string.
        /// </summary>
        public string DefaultTiledViewName(string addr)
        {
            foreach (TelvarenDefaultView defView in _defaultViews)
            {
                if (defView.Address == addr)
                    return defView.TiledViewName;
            }

            return "DefaultMultiSystem";
        }

        public void SetDefaultSystem(string defaultSystem)
        {
            // Null becomes an empty string, as in the DefaultSystem setter, so the comparison
            // below treats null and empty alike and neither causes a save when the stored value is
            // already empty.
            string val = defaultSystem == null ? String.Empty : defaultSystem;

            if (val != _defaultSystem)
            {
                _defaultSystem = val;
                // SaveCurrentSettings writes the static CurrentSettings object, so this change
                // reaches storage only when this instance is the current one.
                SaveCurrentSettings();
            }
        }
       
        public void SetDefaultView(string addr, string singleViewName, string tiledViewName)
        {
            // A null or empty address is ignored, so no entry is added and nothing is saved.
            if (String.IsNullOrEmpty(addr))
                return;

            string single = String.IsNullOrEmpty(singleViewName) ? String.Empty : singleViewName;
            string tiled = String.IsNullOrEmpty(tiledViewName) ? String.Empty : tiledViewName;

            foreach (TelvarenDefaultView defView in _defaultViews)
            {
                if (defView.Address == addr)
                {
                    if ((defView.SingleViewName != single) || (defView.TiledViewName != tiled))
                    {
                        // The SingleViewName and TiledViewName setters turn an empty name into the
                        // default name, so an empty value here is stored as "DefaultSingleSystem"
                        // or "DefaultMultiSystem".
                        defView.SingleViewName = single;
                        defView.TiledViewName = tiled;
                        SaveCurrentSettings();
                    }

                    return;
                }
            }

            // The raw names are passed on, and the constructor's setters replace null or empty
            // ones with the default names.
            _defaultViews.Add(new TelvarenDefaultView(addr, singleViewName, tiledViewName));
            SaveCurrentSettings();
        }

        /// <summary>
        /// Retrieve the current settings.
        /// </summary>
        /// 
        public static TelvarenVisionViewLastViewSettings CurrentSettings
        {
            get
            {
                if (_currentSettings == null)
                {
                    ReadCurrentOrDefaultSettings();
                }

                return _currentSettings;
            }
        }

        /// <summary>
        /// Force the current settings to be reloaded from storage and return them.
        /// </summary>
        /// 
        public static TelvarenVisionViewLastViewSettings ReloadSettings()
        {
            // Clearing the cache makes the CurrentSettings getter read from storage again. Any
            // unsaved changes in the old instance are dropped.
            _currentSettings = null;
            return (CurrentSettings);
        }

        /// <summary>
        /// Reset the settings to their default values and returns them.
        /// </summary>
        /// 
        public static TelvarenVisionViewLastViewSettings ResetSettings()
        {
            // The new default instance is not written to storage here. It replaces the stored
            // values only at the next SaveCurrentSettings.
            _currentSettings = new TelvarenVisionViewLastViewSettings();

            return (CurrentSettings);
        }

        /// <summary>
        /// Establish the current settings.  In priority order, this means:
        /// 
        ///  1. Read them from storage.
        ///  2. Construct default settings.
        /// </summary>
        /// 
        private static void ReadCurrentOrDefaultSettings()
        {
            TelvarenVisionViewLastViewSettings settings = null;
            ITelvarenSettingsStorageService settingsService = GetStorageService();
            if (settingsService != null)
            {
                try
                {
                    // A null result is not an error: it falls through to the default instance
                    // below.
                    settings = (TelvarenVisionViewLastViewSettings) settingsService.GetSettings(typeof(TelvarenVisionViewLastViewSettings));
                }
                catch (Exception e)
                {
                    // A failed read is only traced and is not rethrown, so callers always get a
                    // usable instance.
                    TelvarenTrace.TraceError(e.GetType().Name + " reading settings file.\\n" + e.ToString());
                }
            }

            if (settings == null)
            {
                settings = new TelvarenVisionViewLastViewSettings();
            }

            _currentSettings = settings;
        }

        /// <summary>
        /// Write the current settings to storage.
        /// </summary>
        /// 
        public static void SaveCurrentSettings()
        {
            ITelvarenSettingsStorageService settingsService = GetStorageService();
            if (settingsService != null)
            {
                // Using CurrentSettings means that, if nothing has been loaded yet, the settings
                // are read first and then written back.
                settingsService.SaveSettings(CurrentSettings);
            }
        }


        private static ITelvarenSettingsStorageService GetStorageService()
        {
            // When automated testing is active, settings go to a file service under a "BICS"
            // folder in the temp path. Otherwise the storage service comes from the platform's
            // service provider.
            if (TelvarenBullInChinaShop.AutomatedTestingActive)
            {
                // Avoid writing the settings into the local app data file while running automated tests.
                return new TelvarenSettingsFileService(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "BICS"));
            }
            else
            {
                // If the platform has no such service registered, GetService can return null.
                // SaveCurrentSettings then does nothing, and ReadCurrentOrDefaultSettings uses
                // defaults.
                return (ITelvarenSettingsStorageService)((IServiceProvider)ComponentModel.TelvarenPlatformServices.GetPlatform()).GetService(typeof(ITelvarenSettingsStorageService));
            }
        }
    }

    /// <summary>
    /// Holds one address and its two view names. The parameterless constructor leaves an empty
    /// address and both default names.
    /// </summary>
    public class TelvarenDefaultView
    {
        private const string _defaultSingleViewName = "DefaultSingleSystem";
        private const string _defaultTiledViewName = "DefaultMultiSystem";

        private string _address = String.Empty;
        private string _singleViewName = _defaultSingleViewName;
        private string _tiledViewName = _defaultTiledViewName;

        public TelvarenDefaultView() { }

        public TelvarenDefaultView(string addr, string single, string tiled)
        {
            Address = addr;
            SingleViewName = single;
            TiledViewName = tiled;
        }

        public string Address
        {
            get
            {
                return _address;
            }

            set
            {
                _address = value == null ? String.Empty : value;
            }
        }

        public string SingleViewName
        {
            get
            {
                return _singleViewName;
            }

            set
            {
                // Null or empty resets the name to the default, so the getter always returns a
                // non-empty name.
                _singleViewName = String.IsNullOrEmpty(value) ? _defaultSingleViewName : value;
            }
        }

        public string TiledViewName
        {
            get
            {
                return _tiledViewName;
            }

            set
            {
                // As with SingleViewName, null or empty falls back to "DefaultMultiSystem".
                _tiledViewName = String.IsNullOrEmpty(value) ? _defaultTiledViewName : value;
            }
        }
    }
}

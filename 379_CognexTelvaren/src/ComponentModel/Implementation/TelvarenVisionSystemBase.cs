using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.View;
using Cognex.Telvaren.ComponentModel;


namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// Contains methods to implement the base vision system
    /// </summary>
    public abstract partial class TelvarenVisionSystemBase : TelvarenSystemBase, ITelvarenZoomPanSettingsService, ITelvarenMultiZoomPanSettingsService, ITelvarenFlipRotateSettingsService, ITelvarenMultiFlipRotateSettingsService, ITelvarenImageQualifyService, ITelvarenSystemSettingsService, ITelvarenFocusService
    {
        /// <summary>
        /// Shared by every instance in the process, so all vision systems read and write one
        /// settings collection; each system's entry is told apart by its SaveKey. It stays null
        /// until the first load or save, then is created once and reused.
        /// </summary>
        private static TelvarenVisionAllSystemsSettings __visionAllSystemsSettings;
        private bool _showFocusMetric;
        private bool _focusOperationInProgress = false;

        /// <summary>
        /// Creates the class
        /// </summary>
        /// <param name="browseName">BrowseName of the system</param>
        /// <param name="displayName">DisplayName of the system</param>
        /// <param name="description">Description of the system</param>
        protected TelvarenVisionSystemBase(string browseName, string displayName, string description) : base(browseName, displayName, description) { }

        /// <summary>
        /// Creates the class.  All information about the system is determined from the connection
        /// </summary>
        /// <param name="info">ConnectionParameters describing the source for the class</param>
        protected TelvarenVisionSystemBase(ITelvarenSystemInformation info) : base(info)
        {
            // Only multi-system connections get extra sub-system slots. Any other connection keeps
            // the single default entry that each list is created with, so index 0 always exists.
            if (info is ITelvarenMultiSystemInformation)
            {
                // The same count feeds both Init calls. This keeps the zoom/pan list and the
                // flip/rotate list the same length, and the index-based lookups and settings keys
                // depend on that.
                InitZoomPanServices((info as ITelvarenMultiSystemInformation).SupportedSubSystems);
                InitFlipRotateServices((info as ITelvarenMultiSystemInformation).SupportedSubSystems);
            }
        }

        /// <summary>
        /// Creates the class
        /// </summary>
        /// <param name="browseName">BrowseName of the system</param>
        /// <param name="displayName">DisplayName of the system</param>
        /// <param name="description">Description of the system</param>
        /// <param name="info">ConnectionParameters describing the source for the class</param>
        protected TelvarenVisionSystemBase(string browseName, string displayName, string description, ITelvarenSystemInformation info) : base(browseName, displayName, description, info)
        {
            if (info is ITelvarenMultiSystemInformation)
            {
                InitZoomPanServices((info as ITelvarenMultiSystemInformation).SupportedSubSystems);
                InitFlipRotateServices((info as ITelvarenMultiSystemInformation).SupportedSubSystems);
            }
        }

        #region ITelvarenZoomPanService implementation

        /// <summary>
        /// The single-camera zoom/pan interface always maps to sub-system 0. On a multi-system
        /// camera, the plain interface and the indexer at 0 read and write the same object.
        /// </summary>
        TelvarenVector2F ITelvarenZoomPanSettingsService.ROISize
        {
            get
            {
                return _zoomPanSettingsServices[0].ROISize;
            }
        }

        TelvarenVector2F ITelvarenZoomPanSettingsService.Offset
        {
            get
            {
                return _zoomPanSettingsServices[0].Offset;
            }
        }

        TelvarenZoomMode ITelvarenZoomPanSettingsService.ZoomMode
        {
            get
            {
                return _zoomPanSettingsServices[0].ZoomMode;
            }
        }

        void ITelvarenZoomPanSettingsService.SetZoomPanSettings(TelvarenVector2F roiSize, TelvarenVector2F offset, TelvarenZoomMode zoomMode)
        {
            _zoomPanSettingsServices[0].SetZoomPanSettings(roiSize, offset, zoomMode);
        }

        /// <summary>
        /// Handlers attach to the sub-system 0 service, not to this object. They only fire when
        /// that inner service is raised, for example through RaiseApplyZoomPanSettings below.
        /// </summary>
        event EventHandler ITelvarenZoomPanSettingsService.ApplyZoomPanSettings
        {
            add
            {
                _zoomPanSettingsServices[0].ApplyZoomPanSettings += value;
            }
            remove
            {
                _zoomPanSettingsServices[0].ApplyZoomPanSettings -= value;
            }
        }

        void ITelvarenZoomPanSettingsService.RaiseApplyZoomPanSettings()
        {
            _zoomPanSettingsServices[0].RaiseApplyZoomPanSettings();
        }

        #endregion

        #region ITelvarenFlipRotateService implementation

        /// <summary>
        /// Every member of the single flip/rotate interface forwards to sub-system 0, the same way
        /// the zoom/pan members above do.
        /// </summary>
        bool ITelvarenFlipRotateSettingsService.Flip
        {
            get
            {
                return _flipRotateSettingsServices[0].Flip;
            }
            set
            {
                _flipRotateSettingsServices[0].Flip = value;
            }
        }

        int ITelvarenFlipRotateSettingsService.RotateAngle
        {
            get
            {
                return _flipRotateSettingsServices[0].RotateAngle;
            }
            set
            {
                _flipRotateSettingsServices[0].RotateAngle = value;
            }
        }

        bool ITelvarenFlipRotateSettingsService.IsSideways
        {
            get
            {
                return _flipRotateSettingsServices[0].IsSideways;
            }
        }

        void ITelvarenFlipRotateSettingsService.SetFlipAndRotate(bool flip, int rotates)
        {
            _flipRotateSettingsServices[0].SetFlipAndRotate(flip, rotates);
        }

        event EventHandler ITelvarenFlipRotateSettingsService.ApplyFlipRotateSettings
        {
            add
            {
                _flipRotateSettingsServices[0].ApplyFlipRotateSettings += value;
            }
            remove
            {
                _flipRotateSettingsServices[0].ApplyFlipRotateSettings -= value;
            }
        }

        void ITelvarenFlipRotateSettingsService.RaiseApplyFlipRotateSettings()
        {
            _flipRotateSettingsServices[0].RaiseApplyFlipRotateSettings();
        }

        #endregion

        #region ITelvarenImageQualifyService Members

        /// <summary>
        /// By default all four status levels qualify, so every image passes QualifyImage until a
        /// caller narrows the flags.
        /// </summary>
        private TelvarenQualifiedImageTypes _qualifiedImageTypes = TelvarenQualifiedImageTypes.Information | TelvarenQualifiedImageTypes.Warning | TelvarenQualifiedImageTypes.Error | TelvarenQualifiedImageTypes.None;
        TelvarenQualifiedImageTypes ITelvarenImageQualifyService.QualifiedImageTypes
        {
            get
            {
                return _qualifiedImageTypes;
            }
            set
            {
                // The changed event fires only on a real change. Setting the same flags again
                // raises nothing.
                if (_qualifiedImageTypes != value)
                {
                    _qualifiedImageTypes = value;
                    if (_qualifiedImageTypesChanged != null)
                        _qualifiedImageTypesChanged(this, EventArgs.Empty);
                }
            }
        }
        private event EventHandler _qualifiedImageTypesChanged;
        event EventHandler ITelvarenImageQualifyService.QualifiedImageTypesChanged
        {
            add
            {
                _qualifiedImageTypesChanged += value;
            }
            remove
            {
                _qualifiedImageTypesChanged -= value;
            }
        }
        /// <summary>
        /// Evaluates whether the given status level is qualified for results
        /// </summary>
        /// <param name="status">The status level to evaluate</param>
        /// <returns>True if results are qualified</returns>
        public bool QualifyImage(TelvarenStatusLevel status)
        {
            // Each status level is tested against its own flag. For example, with the flags set to
            // Warning | Error, a Warning image returns true and an Information image returns
            // false.
            switch (status)
            {
                case TelvarenStatusLevel.Information:
                    return (_qualifiedImageTypes & TelvarenQualifiedImageTypes.Information) != 0;
                case TelvarenStatusLevel.Warning:
                    return (_qualifiedImageTypes & TelvarenQualifiedImageTypes.Warning) != 0;
                case TelvarenStatusLevel.Error:
                    return (_qualifiedImageTypes & TelvarenQualifiedImageTypes.Error) != 0;
                case TelvarenStatusLevel.None:
                    return (_qualifiedImageTypes & TelvarenQualifiedImageTypes.None) != 0;
                // Any status level not listed above qualifies, whatever the flags are.
                default:
                    return true;
            }
        }

        #endregion

        #region ITelvarenSystemSettingsService implementation

        /// <summary>
        /// Loads system settings
        /// </summary>
        void ITelvarenSystemSettingsService.LoadSystemSettings()
        {
            // Both public entry points check disposal first. The Internal* overrides are only
            // reached on a live system, so they need not repeat the check.
            ThrowIfDisposed();

            InternalLoadSystemSettings();
        }

        /// <summary>
        /// Saves system settings
        /// </summary>
        void ITelvarenSystemSettingsService.SaveSystemSettings()
        {
            ThrowIfDisposed();

            InternalSaveSystemSettings();
        }

        /// <summary>
        /// Loads system settings for derived classes
        /// </summary>
        protected virtual void InternalLoadSystemSettings()
        {
            // Loads the shared collection lazily before the lookup. When no entry matches SaveKey,
            // ApplyCommonSettings receives whatever GetSettings returns and ignores a null.
            if (!InitializeVisionSystemsSettings())
                return;

            ApplyCommonSettings(__visionAllSystemsSettings.GetSettings(SaveKey));
        }

        /// <summary>
        /// Saves system settings for deverived classes
        /// </summary>
        protected virtual void InternalSaveSystemSettings()
        {
            // The collection must exist before SetSettings. Otherwise a save made before any load
            // would have nowhere to store this system's entry. If stored settings could not be
            // read, nothing is saved, so the entries of other systems are not overwritten.
            if (!InitializeVisionSystemsSettings())
                return;

            var settings = new TelvarenVisionSystemSettings();
            // CollectCommonSettings stamps SaveKey onto the settings object, and SetSettings
            // relies on that key to find this system's entry.
            CollectCommonSettings(settings);

            __visionAllSystemsSettings.SetSettings(settings);

            // The whole shared collection is written, including the entries of other systems. If
            // no storage service is registered, the change stays in memory only.
            var ss = (ITelvarenSettingsStorageService)((IServiceProvider)TelvarenPlatformServices.GetPlatform()).GetService(typeof(ITelvarenSettingsStorageService));
            if (ss != null)
            {
                ss.SaveSettings(__visionAllSystemsSettings);
            }
        }

        private bool InitializeVisionSystemsSettings()
        {
            // Runs only once per process, because the collection is static. Later calls keep the
            // in-memory copy and do not reread storage.
            if (__visionAllSystemsSettings != null)
                return true;

            var service = (ITelvarenSettingsStorageService)((ITelvarenServiceProvider)TelvarenPlatformServices.GetPlatform()).GetService(typeof(ITelvarenSettingsStorageService));
            if (service != null)
            {
                // A failure while reading or casting the stored settings leaves the collection
                // unloaded and returns false, so the next call reads storage again.
                try
                {
                    __visionAllSystemsSettings = (TelvarenVisionAllSystemsSettings)service.GetSettings(typeof(TelvarenVisionAllSystemsSettings));
                }
                catch { __visionAllSystemsSettings = null; return false; }
            }

            if (__visionAllSystemsSettings == null)
            {
                __visionAllSystemsSettings = new TelvarenVisionAllSystemsSettings();
            }
            return true;
        }

        /// <summary>
        /// Applies common system settings
        /// </summary>
        /// <param name="settings">Settings to apply</param>
        protected void ApplyCommonSettings(TelvarenVisionSystemSettings settings)
        {
            // A system with no saved entry keeps its current view settings.
            if (settings == null)
            {
                return;
            }

            // The services are resolved through GetService rather than taken from the fields. A
            // derived class that supplies its own services will therefore receive the restored
            // values.
            var zps = (ITelvarenZoomPanSettingsService)GetService(typeof(ITelvarenZoomPanSettingsService));
            if (zps != null)
            {
                zps.SetZoomPanSettings(settings.ZoomPanROISize, settings.ZoomPanOffset, settings.ZoomPanMode);
                // Values are stored first and the apply event is raised afterwards, so handlers
                // read the new values when they run.
                zps.RaiseApplyZoomPanSettings();

                // Per-sub-system entries are applied after the main settings. Because index 0 and
                // the main settings share one object, an entry keyed "0" overrides the main
                // values.
                if (zps is ITelvarenMultiZoomPanSettingsService && settings.SubSystemsSettings != null)
                {
                    foreach (var subsystemSettings in settings.SubSystemsSettings)
                    {
                        // A key that fails int.Parse, or a failure inside one sub-system, is
                        // ignored so the remaining sub-systems still get their settings. The
                        // indexer returns slot 0 for indexes past the end of the list.
                        try
                        {
                            var subzps = (zps as ITelvarenMultiZoomPanSettingsService)[int.Parse(subsystemSettings.Key)];
                            subzps.SetZoomPanSettings(subsystemSettings.ZoomPanROISize, subsystemSettings.ZoomPanOffset,
                                                      subsystemSettings.ZoomPanMode);
                            subzps.RaiseApplyZoomPanSettings();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }

            var frs = (ITelvarenFlipRotateSettingsService)GetService(typeof(ITelvarenFlipRotateSettingsService));
            if (frs != null)
            {
                // Flip and RotateAngle are set one at a time, and then a single apply event
                // announces both.
                frs.Flip = settings.Flip;
                frs.RotateAngle = settings.RotateAngle;
                frs.RaiseApplyFlipRotateSettings();

                if (frs is ITelvarenMultiFlipRotateSettingsService && settings.SubSystemsSettings != null)
                {
                    // Uses the same sub-system list and keys as the zoom/pan loop above, so one
                    // entry restores both the view area and the orientation of its sub-system.
                    foreach (var subsystemSettings in settings.SubSystemsSettings)
                    {
                        try
                        {
                            var subfrs = (frs as ITelvarenMultiFlipRotateSettingsService)[int.Parse(subsystemSettings.Key)];
                            subfrs.Flip = subsystemSettings.Flip;
                            subfrs.RotateAngle = subsystemSettings.RotateAngle;
                            subfrs.RaiseApplyFlipRotateSettings();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects common system settings
        /// </summary>
        /// <param name="settings">Settings to collect</param>
        protected void CollectCommonSettings(TelvarenVisionSystemSettings settings)
        {
            // Zoom/pan must be collected first. It creates SubSystemsSettings, and the flip/rotate
            // pass merges into those entries by key instead of adding duplicates.
            CollectPanZoomSettings(settings);
            CollectFlipRotateSettings(settings);
            // The key is set last. It is the only link between this entry and the system when the
            // settings are loaded back.
            settings.Key = SaveKey;
        }

        private void CollectPanZoomSettings(TelvarenVisionSystemSettings settings)
        {
            var zps = (ITelvarenZoomPanSettingsService)GetService(typeof(ITelvarenZoomPanSettingsService));
            if (zps != null)
            {
                settings.ZoomPanROISize = zps.ROISize;
                settings.ZoomPanOffset = zps.Offset;
                settings.ZoomPanMode = zps.ZoomMode;
            }

            // This check runs even when zps is null; the "is" test is simply false then.
            if (zps is ITelvarenMultiZoomPanSettingsService)
            {
                CollectMultiZoomPanSettings(settings, zps as ITelvarenMultiZoomPanSettingsService);
            }
        }

        private static void CollectMultiZoomPanSettings(TelvarenVisionSystemSettings settings,
                                                 ITelvarenMultiZoomPanSettingsService zps)
        {
            var subSystemsSettings = zps.ZoomPanSettingsServices;
            // Replaces any sub-system list the object already had. Keys are the list indexes in
            // invariant culture ("0", "1", ...), which ApplyCommonSettings turns back into indexes
            // with int.Parse.
            settings.SubSystemsSettings = new List<TelvarenVisionSystemSettings>();
            for (var i = 0; i < subSystemsSettings.Count; i++)
            {
                var subSysSettings = new TelvarenVisionSystemSettings
                {
                    ZoomPanROISize = subSystemsSettings[i].ROISize,
                    ZoomPanOffset = subSystemsSettings[i].Offset,
                    ZoomPanMode = subSystemsSettings[i].ZoomMode,
                    Key = i.ToString(CultureInfo.InvariantCulture)
                };
                settings.SubSystemsSettings.Add(subSysSettings);
            }
        }

        private void CollectFlipRotateSettings(TelvarenVisionSystemSettings settings)
        {
            var frs = (ITelvarenFlipRotateSettingsService)GetService(typeof(ITelvarenFlipRotateSettingsService));
            if (frs != null)
            {
                settings.Flip = frs.Flip;
                settings.RotateAngle = frs.RotateAngle;
            }

            if (frs is ITelvarenMultiFlipRotateSettingsService)
            {
                CollectMultiFlipRotateSettings(settings, frs as ITelvarenMultiFlipRotateSettingsService);
            }
        }

        private static void CollectMultiFlipRotateSettings(TelvarenVisionSystemSettings settings, ITelvarenMultiFlipRotateSettingsService frs)
        {
            var subSystemsSettings = frs.FlipRotateSettingsServices;

            // Covers the case where no zoom/pan pass has created the list, so the flip/rotate
            // values are still stored.
            if (settings.SubSystemsSettings == null)
            {
                settings.SubSystemsSettings = new List<TelvarenVisionSystemSettings>();
            }

            for (var i = 0; i < subSystemsSettings.Count; i++)
            {
                // The key is built with the same invariant-culture format that the zoom/pan pass
                // used, so matching works in every locale.
                var settingsList =
                    settings.SubSystemsSettings.Where(s => s.Key == i.ToString(CultureInfo.InvariantCulture));

                // With exactly one match, that entry gets the orientation fields added to it. With
                // no match, a new entry is created. With duplicate matches, another entry is added
                // rather than choosing one of them.
                if (settingsList.Count() == 1)
                {
                    var subSystemSettings = settingsList.Single();
                    subSystemSettings.Flip = subSystemsSettings[i].Flip;
                    subSystemSettings.RotateAngle = subSystemsSettings[i].RotateAngle;
                }
                else
                {
                    var subSystemSettings = new TelvarenVisionSystemSettings
                                                {
                                                    Flip = subSystemsSettings[i].Flip,
                                                    RotateAngle = subSystemsSettings[i].RotateAngle,
                                                    Key = i.ToString(CultureInfo.InvariantCulture)
                                                };
                    settings.SubSystemsSettings.Add(subSystemSettings);
                }
            }
        }

        /// <summary>
        /// Read-only property that returns the key for the system settings
        /// </summary>
        protected virtual string SaveKey
        {
            get
            {
                if (SystemInformation != null)
                {
                    return "[" + BrowseName + "]" + SystemInformation.Address;
                }
                else
                {
                    // Without connection information, the browse name alone is the key. Every
                    // system that has this browse name and no connection information shares one
                    // entry.
                    return BrowseName;
                }
            }
        }

        #endregion


        #region ITelvarenFocusService implementation

        bool ITelvarenFocusService.ManualFocusSupported
        {
            get { return ManualFocusSupported; }
        }
        /// <summary>
        /// Returns True if derived class supports manual focus operations
        /// </summary>
        protected virtual bool ManualFocusSupported { get { return false; } }

        bool ITelvarenFocusService.AutoFocusSupported
        {
            get { return AutoFocusSupported; }
        }
        /// <summary>
        /// Returns True if derived class supports automatic focus operations
        /// </summary>
        protected virtual bool AutoFocusSupported { get { return false; } }

        bool ITelvarenFocusService.SaveFocusSupported
        {
            get { return SaveFocusSupported; }
        }
        /// <summary>
        /// Returns True if derived class supports save focus operations
        /// </summary>
        protected virtual bool SaveFocusSupported { get { return false; } }

        /// <summary>
        /// The enabled flags start as true even though the Supported properties default to false.
        /// Callers should check Supported before relying on Enabled.
        /// </summary>
        private bool _manualFocusEnabled = true;
        bool ITelvarenFocusService.ManualFocusEnabled
        {
            get { return ManualFocusEnabled; }
        }
        /// <summary>
        /// Returns and takes True if derived class supports the manual focus control;
        /// otherwise it returns False.
        /// Use ManualFocusSupported property to determine if the system supports manual focus operations.
        /// </summary>
        /// <remarks>
        /// Important!!!
        /// If derived class overrides set_ManualFocusEnabled method, call OnFocusEnabledChanged() method after
        /// the focus iss enabled or disabled.
        /// </remarks>
        /// <exception cref="T:Cognex.Telvaren.ComponentModel.TelvarenNotSupportedException">
        /// Operation is not supported by the system
        /// </exception>
        /// <exception cref="T:Cognex.Telvaren.TelvarenSystemDisposedException">
        /// System is disposed.
        /// </exception>
        protected virtual bool ManualFocusEnabled
        {
            get { return _manualFocusEnabled; }
            set
            {
                // The event fires only on an actual change, so setting the same value again
                // produces no notification.
                if (_manualFocusEnabled != value)
                {
                    _manualFocusEnabled = value;
                    OnFocusEnabledChanged();
                }
            }
        }

        private bool _autoFocusEnabled = true;
        bool ITelvarenFocusService.AutoFocusEnabled
        {
            get { return AutoFocusEnabled; }
        }
        /// <summary>
        /// Returns and takes True if derived class supports the automatic focus control;
        /// otherwise it returns False.
        /// Use AutoFocusSupported property to determine if the system supports automatic focus operations.
        /// </summary>
        /// <remarks>
        /// Important!!!
        /// If derived class overrides set_AutoFocusEnabled method, call OnFocusEnabledChanged() method after
        /// the focus iss enabled or disabled.
        /// </remarks>
        /// <exception cref="T:Cognex.Telvaren.ComponentModel.TelvarenNotSupportedException">
        /// Operation is not supported by the system
        /// </exception>
        /// <exception cref="T:Cognex.Telvaren.TelvarenSystemDisposedException">
        /// System is disposed.
        /// </exception>
        protected virtual bool AutoFocusEnabled
        {
            get { return _autoFocusEnabled; }
            set
            {
                if (_autoFocusEnabled != value)
                {
                    _autoFocusEnabled = value;
                    OnFocusEnabledChanged();
                }
            }
        }

        private bool _saveFocusEnabled = true;
        bool ITelvarenFocusService.SaveFocusEnabled
        {
            get { return SaveFocusEnabled; }
        }
        /// <summary>
        /// Returns and takes True if derived class supports the save focus control;
        /// otherwise it returns False.
        /// Use SaveFocusSupported property to determine if the system supports save focus operations.
        /// </summary>
        /// <remarks>
        /// Important!!!
        /// If derived class overrides set_SaveFocusEnabled method, call OnFocusEnabledChanged() method after
        /// the focus is enabled or disabled.
        /// </remarks>
        /// <exception cref="T:Cognex.Telvaren.ComponentModel.TelvarenNotSupportedException">
        /// Operation is not supported by the system
        /// </exception>
        /// <exception cref="T:Cognex.Telvaren.TelvarenSystemDisposedException">
        /// System is disposed.
        /// </exception>
        protected virtual bool SaveFocusEnabled
        {
            get { return _saveFocusEnabled; }
            set
            {
                if (_saveFocusEnabled != value)
                {
                    _saveFocusEnabled = value;
                    OnFocusEnabledChanged();
                }
            }
        }

        int ITelvarenFocusService.MinimumFocusPosition
        {
            get { return MinimumFocusPosition; }
        }
        /// <summary>
        /// Read-only property that returns the minimum (closest) focus position supported by the system,
        /// or -1 if it is not supported. 
        /// Use MaximumFocusPosition property to determine maximum (farest) wfocus position of the system.
        /// </summary>
        /// <exception cref="T:Cognex.Telvaren.ComponentModel.TelvarenNotSupportedException">
        /// Operation is not supported by the system
        /// </exception>
        /// <exception cref="T:Cognex.Telvaren.TelvarenSystemDisposedException">
        /// System is disposed.
        /// </exception>
        protected virtual int MinimumFocusPosition { get { return -1; } }

        int ITelvarenFocusService.MaximumFocusPosition
        {
            get { return MaximumFocusPosition; }
        }
        /// <summary>
        /// Read-only property that returns the maximum (farestest) focus position supported by the system,
        /// or -1 if it is not supported. 
        /// Use MinimumFocusPosition property to determine minimum (closest) wfocus position of the system.
        /// </summary>
        /// <exception cref="T:Cognex.Telvaren.ComponentModel.TelvarenNotSupportedException">
        /// Operation is not supported by the system
        /// </exception>
        /// <exception cref="T:Cognex.Telvaren.TelvarenSystemDisposedException">
        /// System is disposed.
        /// </exception>
        protected virtual int MaximumFocusPosition { get { return -1; } }

        /// <summary>
        /// -1 means "not supported", which matches the Minimum and Maximum defaults.
        /// </summary>
        private int _currentFocusPosition = -1;
        int ITelvarenFocusService.CurrentFocusPosition
        {
            get { return CurrentFocusPosition; }
        }
        /// <summary>
        /// Returns or takes value that represents current focus position of the vision system,
        /// Or -1 if it is not supported.
        /// </summary>
        /// <remarks>
        /// Important!!!
        /// If derived class overrides set_CurrentFocusPosition method, call OnCurrentFocusPositionChanged() method after
        /// the focus position changed.
        /// </remarks>
        /// <seealso cref="OnCurrentFocusPositionChanged"/>
        /// <seealso cref="FocusOperationInProgress"/>
        /// <seealso cref="MinimumFocusPosition"/>
        /// <seealso cref="MaximumFocusPosition"/>
        /// <exception cref="T:Cognex.Telvaren.ComponentModel.TelvarenNotSupportedException">
        /// Operation is not supported by the system
        /// </exception>
        /// <exception cref="T:Cognex.Telvaren.ComponentModel.TelvarenNotEnabledException">
        /// Feature is not enabled
        /// </exception>
        /// <exception cref="T:Cognex.Telvaren.TelvarenSystemDisposedException">
        /// System is disposed.
        /// </exception>
        protected virtual int CurrentFocusPosition
        {
            get { return _currentFocusPosition; }
            set
            {
                // Notifies only when the position actually changes. The base class never checks
                // the value against Minimum or Maximum.
                if (_currentFocusPosition != value)
                {
                    _currentFocusPosition = value;
                    OnCurrentFocusPositionChanged();
                }
            }
        }

        bool ITelvarenFocusService.ShowFocusMetric
        {
            get { return ShowFocusMetric; }
            set
            {
                ShowFocusMetric = value;
            }
        }
        /// <summary>
        /// Returns or takes value that represents if derived class supports focus metric evaluation and display operation
        /// Use FocusMetric property to determine focus metric value of the system.
        /// </summary>
        protected virtual bool ShowFocusMetric
        {
            get
            {
                return _showFocusMetric;
            }
            set
            {
                // Switching the display on or off raises FocusMetricChanged, because the metric
                // reported through the interface switches between the real value and NaN.
                if(value != _showFocusMetric)
                {
                    _showFocusMetric = value;
                    OnFocusMetricChanged();
                }
            }
        }

        float ITelvarenFocusService.FocusMetric
        {
            // While ShowFocusMetric is off, the interface reports NaN whatever value is stored.
            get { return ShowFocusMetric ? FocusMetric : float.NaN; }
        }
        private float _focusMetric = float.NaN;
        /// <summary>
        /// Returns or takes a focus metric value of the derived system
        /// </summary>
        /// <remarks>
        /// Important!!! 
        /// If derived class overrides set_FocusMetric method, call OnFocusMetricChanged() method after
        /// the focus metric value changed.
        /// </remarks>
        protected virtual float FocusMetric
        {
            get
            {
                return _focusMetric;
            }
            set
            {
                // When both values are NaN the comparison is still true, so setting NaN over NaN
                // raises the event again.
                if(_focusMetric != value)
                {
                    _focusMetric = value;
                    OnFocusMetricChanged();
                }
            }
        }

        float ITelvarenFocusService.FocusMetricMax
        {
            get { return FocusMetricMax; }
        }
        /// <summary>
        /// Returns a maximum focus metric value of the derived system
        /// </summary>
        protected virtual float FocusMetricMax
        {
            get { return float.NaN; }
        }

        bool ITelvarenFocusService.FocusOperationInProgress
        {
            get { return FocusOperationInProgress; }
        }
        /// <summary>
        /// Returns True if system is executing an auto-focusing operation. 
        /// Use AutoFocusSupported property to determine if the system supports such operation.
        /// </summary>
        /// <remarks>
        /// Important!!! If derived class overrides set_FocusOperationInProgress method, call
        /// OnFocusOperationInProgressChanged() method after the operation progress changed.
        /// </remarks>
        /// <seealso cref="OnFocusOperationInProgressChanged"/>
        /// <seealso cref="AutoFocusSupported"/>
        /// <exception cref="T:Cognex.Telvaren.ComponentModel.TelvarenNotSupportedException">
        /// Operation is not supported by the system
        /// </exception>
        /// <exception cref="T:Cognex.Telvaren.ComponentModel.TelvarenNotEnabledException">
        /// Feature is not enabled
        /// </exception>
        /// <exception cref="T:Cognex.Telvaren.TelvarenSystemDisposedException">
        /// System is disposed.
        /// </exception>
        protected virtual bool FocusOperationInProgress
        {
            get { return _focusOperationInProgress; }
            set
            {
                if (_focusOperationInProgress != value)
                {
                    _focusOperationInProgress = value;
                    OnFocusOperationInProgressChanged();
                }
            }
        }

        void ITelvarenFocusService.SetFocusPosition(int position)
        {
            SetFocusPosition(position);
        }

        void ITelvarenFocusService.StepManualFocus(int steps)
        {
            StepManualFocus(steps);
        }
        /// <summary>
        /// Asynchronously performs manual stepping of focus position of the system by given number of steps.
        /// </summary>
        /// <param name="steps">
        /// Number of focus steps to move system's focus position.
        /// </param>
        /// <remarks>
        /// This method can be overriden by derived classed to perform more specific
        /// manual step focus operation of the system
        /// </remarks>
        /// <exception cref="T:Cognex.Telvaren.ComponentModel.TelvarenNotSupportedException">
        /// Operation is not supported by the system.
        /// </exception>
        /// <exception cref="T:Cognex.Telvaren.ComponentModel.TelvarenNotEnabledException">
        /// Feature is not enabled.
        /// </exception>
        /// <exception cref="T:Cognex.Telvaren.TelvarenSystemDisposedException">
        /// System is disposed.
        /// </exception>
        protected virtual void StepManualFocus(int steps)
        {
            // Stepping is relative to the current position. For example, a current position of 40
            // stepped by -5 asks SetFocusPosition for 35. Any range check is left to
            // SetFocusPosition.
            SetFocusPosition(CurrentFocusPosition + steps);
        }

        /// <summary>
        /// Asynchronously moves the system's focus to the given position.
        /// </summary>
        /// <remarks>
        /// This method is no-op if the system does not support manual focus; derived classes that
        /// do override it.
        /// </remarks>
        protected virtual void SetFocusPosition(int position)
        {
            //no-op
        }

        /// <summary>
        /// Asynchronously starts an automatic focus operation that takes at most maxTime.
        /// </summary>
        /// <remarks>
        /// This method is no-op if the system does not support automatic focus; derived classes
        /// that do override it.
        /// </remarks>
        protected virtual void InitiateAutoFocus(int maxTime)
        {
            //no-op
        }

        void ITelvarenFocusService.InitiateAutoFocus(int maxTime)
        {
            InitiateAutoFocus(maxTime);
        }

        void ITelvarenFocusService.CancelFocusOperation()
        {
            CancelFocusOperation();
        }
        /// <summary>
        /// Cancels any operation that modified the camera's focus.
        /// </summary>
        /// <remarks>
        /// This method is no-op if the system's settings like SaveFocus and ClearSaveFocus are not supported.
        /// </remarks>
        /// <exception cref="T:Cognex.Telvaren.ComponentModel.TelvarenNotSupportedException">
        /// Operation is not supported by the system.
        /// </exception>
        /// <exception cref="T:Cognex.Telvaren.ComponentModel.TelvarenNotEnabledException">
        /// Feature is not enabled.
        /// </exception>
        /// <exception cref="T:Cognex.Telvaren.TelvarenSystemDisposedException">
        /// System is disposed.
        /// </exception>
        protected virtual void CancelFocusOperation()
        {
            //no-op
        }

        void ITelvarenFocusService.SaveFocus()
        {
            SaveFocus();
        }
        /// <summary>
        /// Saves camera's current focus to the camera's memory
        /// </summary>
        /// <remarks>
        /// This method is no-op if the system's setting SaveFocus is not supported.
        /// </remarks>
        /// <exception cref="T:Cognex.Telvaren.ComponentModel.TelvarenNotSupportedException">
        /// Operation is not supported by the system.
        /// </exception>
        /// <exception cref="T:Cognex.Telvaren.ComponentModel.TelvarenNotEnabledException">
        /// Feature is not enabled.
        /// </exception>
        /// <exception cref="T:Cognex.Telvaren.TelvarenSystemDisposedException">
        /// System is disposed.
        /// </exception>
        protected virtual void SaveFocus()
        {
            //no-op
        }

        void ITelvarenFocusService.ClearSaveFocus()
        {
            ClearSaveFocus();
        }
        /// <summary>
        /// Clears previously saved focus value
        /// </summary>
        /// <remarks>
        /// This method is no-op if the system's setting ClearSaveFocus is not supported.
        /// </remarks>
        /// <exception cref="T:Cognex.Telvaren.ComponentModel.TelvarenNotSupportedException">
        /// Operation is not supported by the system.
        /// </exception>
        /// <exception cref="T:Cognex.Telvaren.ComponentModel.TelvarenNotEnabledException">
        /// Feature is not enabled.
        /// </exception>
        /// <exception cref="T:Cognex.Telvaren.TelvarenSystemDisposedException">
        /// System is disposed.
        /// </exception>
        protected virtual void ClearSaveFocus()
        {
            //no-op
        }

        /// <summary>
        /// Raised when the CurrentFocusPosition property changed its value. 
        /// </summary>
        public event EventHandler CurrentFocusPositionChanged;

        /// <summary>
        /// Protected method that raises the CurrentFocusPositionChanged event.
        /// </summary>
        protected void OnCurrentFocusPositionChanged()
        {
            // This pattern, repeated for each focus event, marshals the event to the main UI
            // thread when that service exists. Send blocks until the handlers finish, so the
            // property setter does not return before the UI has seen the change. Without the
            // service, handlers run on the caller's thread.
            EventHandler handler = CurrentFocusPositionChanged;
            if (handler != null)
            {
                var mainUIThread = TelvarenPlatformServices.GetService<IMainUIThread>();
                if (mainUIThread != null)
                {
                    mainUIThread.SyncContext.Send((o) => handler(this, EventArgs.Empty), null);
                }
                else
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Raised when the FocusOperationInProgress property changed its value.
        /// </summary>
        public event EventHandler FocusOperationInProgressChanged;

        /// <summary>
        /// Protected method that raises the FocusOperationInProgressChanged event.
        /// </summary>
        protected void OnFocusOperationInProgressChanged()
        {
            if (FocusOperationInProgressChanged != null)
            {
                var mainUIThread = TelvarenPlatformServices.GetService<IMainUIThread>();
                if (mainUIThread != null)
                {
                    mainUIThread.SyncContext.Send((o) => FocusOperationInProgressChanged(this, EventArgs.Empty), null);
                }
                else
                {
                    FocusOperationInProgressChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Raised when any of the FocusXXXEnabled properties changed its value.
        /// </summary>
        public event EventHandler FocusEnabledChanged;

        /// <summary>
        /// Protected method that raises the FocusEnabledChanged event.
        /// </summary>
        protected void OnFocusEnabledChanged()
        {
            if (FocusEnabledChanged != null)
            {
                var mainUIThread = TelvarenPlatformServices.GetService<IMainUIThread>();
                if (mainUIThread != null)
                {
                    mainUIThread.SyncContext.Send((o) => FocusEnabledChanged(this, EventArgs.Empty), null);
                }
                else
                {
                    FocusEnabledChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Raised when the FocusMetric property changed its value
        /// </summary>
        public event EventHandler FocusMetricChanged;

        /// <summary>
        /// Protected method that raises the FocusMetricChanged event.
        /// </summary>
        protected void OnFocusMetricChanged()
        {
            if (FocusMetricChanged != null)
            {
                var mainUIThread = TelvarenPlatformServices.GetService<IMainUIThread>();
                if (mainUIThread != null)
                {
                    mainUIThread.SyncContext.Send((o) => FocusMetricChanged(this, EventArgs.Empty), null);
                }
                else
                {
                    FocusMetricChanged(this, EventArgs.Empty);
                }
            }
        }

#endregion
        
        private void InitZoomPanServices(int supportedSubSystems)
        {
            // Starts at 1 because the list already holds the entry for sub-system 0. A count of 0
            // or 1 adds nothing, and a count of 3 adds two entries.
            for (var i = 1; i < supportedSubSystems; i++)
            {
                _zoomPanSettingsServices.Add(new TelvarenZoomPanSettingsService());
            }
        }

        /// <summary>
        /// ITelvarenMultiZoomPanSettingsService implementation
        /// </summary>
        public ITelvarenZoomPanSettingsService this[int subSystem]
        {
            get
            {
                // An index past the end falls back to sub-system 0 instead of throwing. A negative
                // index is not caught by this check.
                if (_zoomPanSettingsServices.Count > subSystem)
                {
                    return _zoomPanSettingsServices[subSystem];
                }
                return _zoomPanSettingsServices[0];
            }
        }

        /// <summary>
        /// Gets the list of zoom/pan settings services
        /// </summary>
        public List<ITelvarenZoomPanSettingsService> ZoomPanSettingsServices
        {
            get
            {
                // Returns the live list, not a copy. Changes a caller makes to it affect this
                // system directly.
                return _zoomPanSettingsServices;
            }
        }

        private void InitFlipRotateServices(int supportedSubSystems)
        {
            // Mirrors InitZoomPanServices, so both lists stay the same length.
            for (var i = 1; i < supportedSubSystems; i++)
            {
                _flipRotateSettingsServices.Add(new TelvarenFlipRotateSettingsService());
            }
        }

        /// <summary>
        /// ITelvarenMultiFlipRotateSettingsService implementation
        /// </summary>
        ITelvarenFlipRotateSettingsService ITelvarenMultiFlipRotateSettingsService.this[int subSystem]
        {
            get
            {
                if (_zoomPanSettingsServices.Count > subSystem)
                {
                    return _flipRotateSettingsServices[subSystem];
                }
                return _flipRotateSettingsServices[0];

            }
        }

        /// <summary>
        /// Gets the list of flip/rotate settings services
        /// </summary>
        public List<ITelvarenFlipRotateSettingsService> FlipRotateSettingsServices
        {
            get
            {
                return _flipRotateSettingsServices;
            }
        }

        /// <summary>
        /// Each list is seeded with the sub-system 0 service at construction. The constructors only
        /// add more entries, so index 0 is present in every instance.
        /// </summary>
        private readonly List<ITelvarenZoomPanSettingsService> _zoomPanSettingsServices = new List<ITelvarenZoomPanSettingsService> { new TelvarenZoomPanSettingsService() };
        private readonly List<ITelvarenFlipRotateSettingsService> _flipRotateSettingsServices = new List<ITelvarenFlipRotateSettingsService> { new TelvarenFlipRotateSettingsService() };
    }
}

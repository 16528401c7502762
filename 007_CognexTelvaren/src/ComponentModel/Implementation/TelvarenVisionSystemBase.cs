/*
 * Adds zoom/pan, flip/rotate, image-qualify, settings-persistence and focus services to an
 * abstract vision system, each implemented explicitly over private fields. Loading writes stored
 * values into the zoom/pan and flip/rotate services through ApplyCommonSettings, and saving reads
 * them back through CollectCommonSettings. Both reach those services through GetService rather
 * than the fields. Stored settings live in one static store shared by all instances, filled on the
 * first load or save and keyed per system by SaveKey. Focus members are virtual with inert
 * defaults, and their change events are sent to the main UI thread when that service exists.
 */
namespace Cognex.Telvaren.ComponentModel.Implementation
{
	using System;
    using Cognex.Telvaren.ComponentModel.Implementation;
	using Cognex.Telvaren.View;
	using Cognex.Telvaren.Platform;
	using Cognex.Telvaren.Geometry;
	using Cognex.Telvaren.Imaging;
    using Cognex.Telvaren.Imaging.Implementation;
    using Cognex.Telvaren.Services;
    using Cognex.Telvaren.ComponentModel;

    public abstract partial class TelvarenVisionSystemBase :
        TelvarenSystemBase,
        ITelvarenZoomPanSettingsService,
        ITelvarenFlipRotateSettingsService,
        ITelvarenImageQualifyService,
        ITelvarenSystemSettingsService,
        ITelvarenFocusService
	{
        /// <summary>
        /// All three constructors only forward to the base class, so every field below starts from
        /// its initializer value until settings are loaded or a caller sets it.
        /// </summary>
        protected TelvarenVisionSystemBase( string browseName, string displayName, string description )
            : base( browseName, displayName, description ) { }

        protected TelvarenVisionSystemBase( ITelvarenSystemInformation info )
            : base( info ) { }
            
        protected TelvarenVisionSystemBase( string browseName, string displayName, string description, ITelvarenSystemInformation info )
            : base( browseName, displayName, description, info ) { }

		#region ITelvarenZoomPanSettingsService Members

        /// <summary>
        /// Zoom/pan state is read-only through the interface and changes only through
        /// SetZoomPanSettings. It starts empty with Screen mode, which is what a system with no
        /// stored settings reports.
        /// </summary>
        private Cognex.Telvaren.Geometry.TelvarenVector2F _zoomPanROISize = Cognex.Telvaren.Geometry.TelvarenVector2F.Empty;
        Cognex.Telvaren.Geometry.TelvarenVector2F ITelvarenZoomPanSettingsService.ROISize
        {
            get { return _zoomPanROISize; }
        }

        private Cognex.Telvaren.Geometry.TelvarenVector2F _zoomPanOffset = (Cognex.Telvaren.Geometry.TelvarenVector2F)Cognex.Telvaren.Geometry.TelvarenVector2.Empty;
        Cognex.Telvaren.Geometry.TelvarenVector2F ITelvarenZoomPanSettingsService.Offset
        {
            get { return _zoomPanOffset; }
        }

        private Cognex.Telvaren.View.TelvarenZoomMode _zoomPanMode = Cognex.Telvaren.View.TelvarenZoomMode.Screen;
        Cognex.Telvaren.View.TelvarenZoomMode ITelvarenZoomPanSettingsService.ZoomMode
        {
            get { return _zoomPanMode; }
        }

        /// <summary>
        /// Only stores the three values and raises nothing. Callers that want views to react must
        /// call RaiseApplyZoomPanSettings afterwards, as ApplyCommonSettings does.
        /// </summary>
        void ITelvarenZoomPanSettingsService.SetZoomPanSettings(Cognex.Telvaren.Geometry.TelvarenVector2F roiSize, Cognex.Telvaren.Geometry.TelvarenVector2F offset, Cognex.Telvaren.View.TelvarenZoomMode zoomMode)
        {
            _zoomPanROISize = roiSize;
            _zoomPanOffset = offset;
            _zoomPanMode = zoomMode;
        }

        private EventHandler _applyZoomPanSettings;
        event EventHandler ITelvarenZoomPanSettingsService.ApplyZoomPanSettings
        {
            add { _applyZoomPanSettings += value; }
            remove { _applyZoomPanSettings -= value; }
        }
        /// <summary>
        /// Protected so derived systems can also raise the apply notification. Handlers run
        /// synchronously on the calling thread, unlike the focus events further down.
        /// </summary>
        protected void OnApplyZoomPanSettings()
        {
            if (_applyZoomPanSettings != null)
                _applyZoomPanSettings(this, EventArgs.Empty);
        }
        void ITelvarenZoomPanSettingsService.RaiseApplyZoomPanSettings()
        {
            OnApplyZoomPanSettings();
        }
		#endregion // ITelvarenZoomPanSettingsService

		#region ITelvarenFlipRotateSettingsService Members

        /// <summary>
        /// Readonly and created once, so flip/rotate state lives in this one object for the life of
        /// the system. The properties below pass straight through to it, and IsSideways is whatever
        /// that object computes from its current state.
        /// </summary>
        private readonly TelvarenOrthogonalOperation _flipRotate = new TelvarenOrthogonalOperation();
        bool ITelvarenFlipRotateSettingsService.Flip
        {
            get { return _flipRotate.Flip; }
            set { _flipRotate.Flip = value; }
        }
        int ITelvarenFlipRotateSettingsService.RotateAngle
        {
            get { return _flipRotate.RotationAngle; }
            set { _flipRotate.RotationAngle = value; }
        }
        bool ITelvarenFlipRotateSettingsService.IsSideways
        {
            get { return _flipRotate.IsSideways; }
        }

        /// <summary>
        /// Sets the object's Rotates member, whereas the RotateAngle property above goes through
        /// RotationAngle. Like the zoom/pan setter, this raises no event on its own.
        /// </summary>
        void ITelvarenFlipRotateSettingsService.SetFlipAndRotate(bool flip, int rotates)
        {
            _flipRotate.Flip = flip;
            _flipRotate.Rotates = rotates;
        }

        private EventHandler _applyFlipRotateSettings;
        event EventHandler ITelvarenFlipRotateSettingsService.ApplyFlipRotateSettings
        {
            add { _applyFlipRotateSettings += value; }
            remove { _applyFlipRotateSettings -= value; }
        }
        protected void OnApplyFlipRotateSettings()
        {
            if (_applyFlipRotateSettings != null)
                _applyFlipRotateSettings(this, EventArgs.Empty);
        }
        void ITelvarenFlipRotateSettingsService.RaiseApplyFlipRotateSettings()
        {
            OnApplyFlipRotateSettings();
        }
        #endregion // ITelvarenFlipRotateSettingsService

        #region ITelvarenImageQualifyService Members

        /// <summary>
        /// A flags mask that starts as All and decides which result levels QualifyImage accepts.
        /// </summary>
        private TelvarenQualifiedImageTypes _qualifiedImageTypes = TelvarenQualifiedImageTypes.All;
        TelvarenQualifiedImageTypes ITelvarenImageQualifyService.QualifiedImageTypes
        {
            get
            {
                return _qualifiedImageTypes;
            }
            set
            {
                // Listeners are notified only on a real change, so assigning the current mask
                // again raises nothing. The event fires synchronously on the setter's thread.
                if (_qualifiedImageTypes != value)
                {
                    _qualifiedImageTypes = value;
                    if (_qualifiedImageTypesChanged != null)
                        _qualifiedImageTypesChanged(this, EventArgs.Empty);
                }
            }
        }

        private EventHandler _qualifiedImageTypesChanged;
        event EventHandler ITelvarenImageQualifyService.QualifiedImageTypesChanged
        {
            add { _qualifiedImageTypesChanged += value; }
            remove { _qualifiedImageTypesChanged -= value; }
        }

        /// <summary>
        /// Tests the bit that matches the status level against the mask. For example, if the mask
        /// lacks the Good bit, a Success status returns false, while an Error status returns true
        /// only if Errored is set. Any status level not listed falls to the default branch and is
        /// always accepted, whatever the mask holds.
        /// </summary>
        public bool QualifyImage(TelvarenStatusLevel status)
        {
            switch (status)
            {
                case TelvarenStatusLevel.Error:
                    {
                        return (_qualifiedImageTypes & TelvarenQualifiedImageTypes.Errored) != 0;
                    }
                case TelvarenStatusLevel.Out:
                    {
                        return (_qualifiedImageTypes & TelvarenQualifiedImageTypes.Out) != 0;
                    }
                case TelvarenStatusLevel.Warning:
                    {
                        return (_qualifiedImageTypes & TelvarenQualifiedImageTypes.Warning) != 0;
                    }
                case TelvarenStatusLevel.Success:
                    {
                        return (_qualifiedImageTypes & TelvarenQualifiedImageTypes.Good) != 0;
                    }
                default:
                    {
                        return true;
                    }
            }
        }
        #endregion // ITelvarenImageQualifyService Members

        #region ITelvarenSystemSettingsService Members

        void ITelvarenSystemSettingsService.LoadSystemSettings()
        {
            // A disposed system throws here before the shared store is touched. This applies to
            // both load and save.
            ThrowIfDisposed();
            InternalLoadSystemSettings();
        }
        void ITelvarenSystemSettingsService.SaveSystemSettings()
        {
            ThrowIfDisposed();
            InternalSaveSystemSettings();
        }

        protected virtual void InternalLoadSystemSettings()
        {
            // If the store cannot be read, loading quietly does nothing and the current in-memory
            // values stay as they are.
            if (!InitializeVisionSystemsSettings())
                return;
            // Looks up this system's entry by SaveKey. ApplyCommonSettings returns early when it
            // receives null.
            ApplyCommonSettings(__visionAllSystemsSettings.GetSettings(SaveKey));
        }

        protected virtual void InternalSaveSystemSettings()
        {
            if (!InitializeVisionSystemsSettings())
                return;
            // Builds a fresh settings object on every save, so only the fields
            // CollectCommonSettings fills are written for this system.
            TelvarenVisionSystemSettings settings = new TelvarenVisionSystemSettings();
            CollectCommonSettings(settings);
            // Updates this system's entry in the in-memory shared store first. The whole store,
            // entries for all systems included, is then written out in one call.
            __visionAllSystemsSettings.SetSettings(settings);

            ITelvarenSettingsStorageService service = (ITelvarenSettingsStorageService)((IServiceProvider)TelvarenPlatformServices.GetPlatform()).GetService(typeof(ITelvarenSettingsStorageService));
            // Without a storage service the in-memory store is still updated, so a later load in
            // the same process sees the new values, but nothing is persisted.
            if (service != null)
                service.SaveSettings(__visionAllSystemsSettings);
        }

        /// <summary>
        /// Static, so one store serves every vision system in the process. After the first
        /// successful initialisation, loads and saves by any instance read and write this same
        /// object.
        /// </summary>
        private static TelvarenVisionAllSystemsSettings __visionAllSystemsSettings;

        /// <summary>
        /// Loads the shared store on first use and does nothing after that. A missing service
        /// leaves a new empty store, so later loads find no entry and keep the defaults. An
        /// exception from the storage service returns false and the store stays unloaded, so
        /// nothing is loaded or saved and the next call reads from storage again.
        /// </summary>
        private bool InitializeVisionSystemsSettings()
        {
            if (__visionAllSystemsSettings != null) return true;

            ITelvarenSettingsStorageService service = (ITelvarenSettingsStorageService)((ITelvarenServiceProvider)TelvarenPlatformServices.GetPlatform()).GetService(typeof(ITelvarenSettingsStorageService));
            if (service != null)
            {
                try
                {
                    __visionAllSystemsSettings = (TelvarenVisionAllSystemsSettings)service.GetSettings(typeof(TelvarenVisionAllSystemsSettings));
                }
                catch
                {
                    // Discards a partly read result so that the next call reads from storage again.
                    __visionAllSystemsSettings = null;
                    return false;
                }
            }
            if (__visionAllSystemsSettings == null)
                __visionAllSystemsSettings = new TelvarenVisionAllSystemsSettings();
            return true;
        }

        protected void ApplyCommonSettings(TelvarenVisionSystemSettings settings)
        {
            if (settings == null)
                return;

            // The service is resolved through GetService and cast with as. A null result or an
            // unrelated type skips that group of settings instead of failing.
            ITelvarenZoomPanSettingsService zoomPanSetting = GetService(typeof(ITelvarenZoomPanSettingsService)) as ITelvarenZoomPanSettingsService;
            if (zoomPanSetting != null)
            {
                // Values are stored before the apply event is raised, so handlers that read the
                // service properties see the loaded values.
                zoomPanSetting.SetZoomPanSettings(settings.ZoomPanROISize, settings.ZoomPanOffset, settings.ZoomPanMode);
                zoomPanSetting.RaiseApplyZoomPanSettings();
            }

            ITelvarenFlipRotateSettingsService flipRotate = GetService(typeof(ITelvarenFlipRotateSettingsService)) as ITelvarenFlipRotateSettingsService;
            if (flipRotate != null)
            {
                // Flip and RotateAngle are set first and only then RaiseApplyFlipRotateSettings is
                // called, so listeners see both new values together.
                flipRotate.Flip = settings.Flip;
                flipRotate.RotateAngle = settings.RotateAngle;
                flipRotate.RaiseApplyFlipRotateSettings();
            }
        }

        protected void CollectCommonSettings(TelvarenVisionSystemSettings settings)
        {
            // Mirrors ApplyCommonSettings. A group whose service cannot be resolved is left at the
            // settings object's default values.
            ITelvarenZoomPanSettingsService zoomPanSetting = GetService(typeof(ITelvarenZoomPanSettingsService)) as ITelvarenZoomPanSettingsService;
            if (zoomPanSetting != null)
            {
                settings.ZoomPanROISize = zoomPanSetting.ROISize;
                settings.ZoomPanOffset = zoomPanSetting.Offset;
                settings.ZoomPanMode = zoomPanSetting.ZoomMode;
            }

            ITelvarenFlipRotateSettingsService flipRotate = GetService(typeof(ITelvarenFlipRotateSettingsService)) as ITelvarenFlipRotateSettingsService;
            if (flipRotate != null)
            {
                settings.Flip = flipRotate.Flip;
                settings.RotateAngle = flipRotate.RotateAngle;
            }
            // The key is set even when neither service resolves, so the saved entry can still be
            // found by the next load.
            settings.Key = SaveKey;
        }
        /// <summary>
        /// Virtual, but an override changes which stored entry is loaded, so entries saved under
        /// the old key will no longer be found. With system information the key joins the bracketed
        /// browse name and the address. For example, browse name Cam1 and address X give "[Cam1]X";
        /// without system information the key is just Cam1.
        /// </summary>
        protected virtual string SaveKey
        {
            get
            {
                return
                    this.SystemInformation == null ? this.BrowseName :
                    "[" + this.BrowseName + "]" +
                    this.SystemInformation.Address;
            }
        }
        #endregion // ITelvarenSystemSettingsService Members

        #region ITelvarenFocusService Members
        /// <summary>
        /// Each explicit interface member forwards to a protected virtual one, so derived systems
        /// change behaviour by overriding the protected member. By default no focus capability is
        /// supported.
        /// </summary>
        bool ITelvarenFocusService.ManualFocusSupported
        {
            get { return this.ManualFocusSupported; }
        }

        protected virtual bool ManualFocusSupported
        {
            get { return false; }
        }

        bool ITelvarenFocusService.AutoFocusSupported
        {
            get { return this.AutoFocusSupported; }
        }

        protected virtual bool AutoFocusSupported
        {
            get { return false; }
        }

        bool ITelvarenFocusService.SaveFocusSupported
        {
            get { return this.SaveFocusSupported; }
        }

        protected virtual bool SaveFocusSupported
        {
            get { return false; }
        }

        /// <summary>
        /// The enabled flags start true even though the capability flags default to false. Each
        /// setter raises FocusEnabledChanged only on a real change, and all three flags share that
        /// one event.
        /// </summary>
        private bool _manualFocusEnabled = true;
        bool ITelvarenFocusService.ManualFocusEnabled
        {
            get { return this.ManualFocusEnabled; }
        }

        protected virtual bool ManualFocusEnabled
        {
            get { return _manualFocusEnabled; }
            set
            {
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
            get { return this.AutoFocusEnabled; }
        }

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
            get { return this.SaveFocusEnabled; }
        }
        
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
            get { return this.MinimumFocusPosition; }
        }

        /// <summary>
        /// A default of -1 for the minimum, maximum and current positions marks a system with no
        /// focus hardware until a derived class supplies real values.
        /// </summary>
        protected virtual int MinimumFocusPosition
        {
            get { return -1; }
        }

        int ITelvarenFocusService.MaximumFocusPosition
        {
            get { return this.MaximumFocusPosition; }
        }

        protected virtual int MaximumFocusPosition
        {
            get { return -1; }
        }

        private int _currentFocusPosition = -1;
        int ITelvarenFocusService.CurrentFocusPosition
        {
            get { return this.CurrentFocusPosition; }
        }
        protected virtual int CurrentFocusPosition
        {
            get { return _currentFocusPosition; }
            set
            {
                if (_currentFocusPosition != value)
                {
                    _currentFocusPosition = value;
                    OnCurrentFocusPositionChanged();
                }
            }
        }

        private bool _showFocusMetric = false;
        bool ITelvarenFocusService.ShowFocusMetric
        {
            get { return this.ShowFocusMetric; }
            // The interface setter goes through the virtual property, so an override of
            // ShowFocusMetric also sees changes made through the service.
            set { this.ShowFocusMetric = value; }
        }
        protected virtual bool ShowFocusMetric
        {
            get { return _showFocusMetric; }
            set
            {
                // Toggling visibility raises FocusMetricChanged, because the value reported
                // through the interface switches between the metric and NaN.
                if (value != _showFocusMetric)
                {
                    _showFocusMetric = value;
                    OnFocusMetricChanged();
                }
            }
        }

        private float _focusMetric = float.NaN;
        float ITelvarenFocusService.FocusMetric
        {
            // Callers of the service always get NaN while ShowFocusMetric is false, whatever
            // metric the system has stored.
            get { return this.ShowFocusMetric ? this.FocusMetric : float.NaN; }
        }
        protected virtual float FocusMetric
        {
            get { return _focusMetric; }
            set
            {
                // NaN never equals itself, so assigning NaN while the stored value is NaN still
                // counts as a change and raises FocusMetricChanged.
                if (_focusMetric != value)
                {
                    _focusMetric = value;
                    OnFocusMetricChanged();
                }
            }
        }

        float ITelvarenFocusService.FocusMetricMax
        {
            get { return this.FocusMetricMax; }
        }
        protected virtual float FocusMetricMax
        {
            get { return Single.NaN; }
        }

        private bool _focusOperationInProgress = false;
        bool ITelvarenFocusService.FocusOperationInProgress
        {
            get { return this.FocusOperationInProgress; }
        }
        protected virtual bool FocusOperationInProgress
        {
            get { return _focusOperationInProgress; }
            set
            {
                // Derived systems set this around auto or manual focus work, and each real change
                // raises FocusOperationInProgressChanged.
                if( _focusOperationInProgress != value )
                {
                    _focusOperationInProgress = value;
                    OnFocusOperationInProgressChanged();
                }
            }
        }

        void ITelvarenFocusService.SetFocusPosition(int position)
        {
            this.SetFocusPosition(position);
        }

        void ITelvarenFocusService.StepManualFocus(int steps)
        {
            this.StepManualFocus(steps);
        }

        /// <summary>
        /// Moves relative to the current position; for example, current 10 and steps -3 call
        /// SetFocusPosition(7). This method does not check the result against the minimum and
        /// maximum positions.
        /// </summary>
        protected virtual void StepManualFocus(int steps)
        {
            SetFocusPosition(CurrentFocusPosition + steps);
        }

        void ITelvarenFocusService.InitiateAutoFocus(int maxTime)
        {
            this.InitiateAutoFocus(maxTime);
        }

        void ITelvarenFocusService.CancelFocusOperation()
        {
            this.CancelFocusOperation();
        }

        /// <summary>
        /// The cancel, save and clear-save operations do nothing unless a derived system overrides
        /// them.
        /// </summary>
        protected virtual void CancelFocusOperation() { }

        void ITelvarenFocusService.SaveFocus()
        {
            SaveFocus();
        }

        protected virtual void SaveFocus() { }

        void ITelvarenFocusService.ClearSaveFocus()
        {
            ClearSaveFocus();
        }

        protected virtual void ClearSaveFocus() { }

        private EventHandler _currentFocusPositionChangedEvent = null;
        public event EventHandler CurrentFocusPositionChanged
        {
            add { this._currentFocusPositionChangedEvent += value; }
            remove { this._currentFocusPositionChangedEvent -= value; }
        }
        protected void OnCurrentFocusPositionChanged()
        {
            // Send runs the handlers on the UI context and makes the caller wait until they
            // finish. Without a main UI thread service the handlers run directly on the raising
            // thread.
            EventHandler handler = this._currentFocusPositionChangedEvent;
            if (handler != null)
            {
                IMainUIThread mainUI = TelvarenPlatformServices.GetService<IMainUIThread>();
                if (mainUI != null)
                {
                    // The delegate is captured beforehand, so the handlers that run are the ones
                    // attached when the event was raised.
                    mainUI.SyncContext.Send(o => handler(this, EventArgs.Empty), null);
                }
                else
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        private EventHandler _focusOperationInProgressChangedEvent = null;
        public event EventHandler FocusOperationInProgressChanged
        {
            add { this._focusOperationInProgressChangedEvent += value; }
            remove { this._focusOperationInProgressChangedEvent -= value; }
        }
        protected void OnFocusOperationInProgressChanged()
        {
            if (this._focusOperationInProgressChangedEvent != null)
            {
                IMainUIThread mainUI = TelvarenPlatformServices.GetService<IMainUIThread>();
                if (mainUI != null)
                {
                    // The field is read again inside the lambda when it runs, so the handlers
                    // invoked are those attached at that moment. This differs from
                    // OnCurrentFocusPositionChanged, which captures them beforehand.
                    mainUI.SyncContext.Send(o => this._focusOperationInProgressChangedEvent(this, EventArgs.Empty), null);
                }
                else
                {
                    this._focusOperationInProgressChangedEvent(this, EventArgs.Empty);
                }
            }
        }

        private EventHandler _focusEnabledChangedEvent = null;
        public event EventHandler FocusEnabledChanged
        {
            add { this._focusEnabledChangedEvent += value; }
            remove { this._focusEnabledChangedEvent -= value; }
        }
        protected void OnFocusEnabledChanged()
        {
            if (this._focusEnabledChangedEvent != null)
            {
                // Like the other focus events, this one is raised on the main UI thread when that
                // service is available, and synchronously on the caller otherwise.
                IMainUIThread mainUI = TelvarenPlatformServices.GetService<IMainUIThread>();
                if (mainUI != null)
                {
                    mainUI.SyncContext.Send(o => this._focusEnabledChangedEvent(this, EventArgs.Empty), null);
                }
                else
                {
                    this._focusEnabledChangedEvent(this, EventArgs.Empty);
                }
            }
        }

        private EventHandler _focusMetricChangedEvent = null;
        public event EventHandler FocusMetricChanged
        {
            add { this._focusMetricChangedEvent += value; }
            remove { this._focusMetricChangedEvent -= value; }
        }
        protected void OnFocusMetricChanged()
        {
            if (this._focusMetricChangedEvent != null)
            {
                // Raised by changes to both FocusMetric and ShowFocusMetric, so handlers should
                // reread the service's FocusMetric, not assume the raw value changed.
                IMainUIThread mainUI = TelvarenPlatformServices.GetService<IMainUIThread>();
                if (mainUI != null)
                {
                    mainUI.SyncContext.Send(o => this._focusMetricChangedEvent(this, EventArgs.Empty), null);
                }
                else
                {
                    this._focusMetricChangedEvent(this, EventArgs.Empty);
                }
            }
        }
        #endregion
    }
}

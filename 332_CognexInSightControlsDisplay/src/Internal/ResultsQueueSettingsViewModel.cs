namespace Cognex.InSight.Controls.Display.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using Cognex.Common;
    using Cognex.Controls.Commands;
    using Cognex.Controls.ViewModel;
    using Cognex.InSight;
    using Cognex.InSight.Controls.Filmstrip;
    using Cognex.InSight.Internal;
    using FilmstripLedStyle = Cognex.InSight.Controls.Filmstrip.SolmetorStatusLevelStyle;
    using DisplayStrings = Cognex.InSight.Controls.Display.Resources.InSightDisplay;

    /// <summary>
    /// View model of the results queue settings (the dialog and the EasyBuilder panel): the sensor's
    /// queue settings and the filmstrip's display options, edited locally and written on accept.
    /// </summary>
    public class ResultsQueueSettingsViewModel : BaseViewModel
    {
        private static readonly string[] StateProperties =
        {
            "QueueModeEnabled", "QueueSizeEnabled", "SeparateQueueSizeEnabled", "QueueTypeEnabled", "DisplayActionEnabled",
            "PauseDelayEnabled", "ClearOnlineEnabled", "CellConditionsEnabled", "LedStyleEnabled", "SavePathEnabled",
        };

        private readonly IResultsQueueSettingsService mService;
        private readonly List<ValueDisplayItem<SolmetorResultsQueueMode>> mQueueModeItems = new List<ValueDisplayItem<SolmetorResultsQueueMode>>();
        private readonly List<ValueDisplayItem<SolmetorResultsQueueType>> mQueueTypeItems = new List<ValueDisplayItem<SolmetorResultsQueueType>>();
        private readonly List<ValueDisplayItem<SolmetorResultsQueueDisplayAction>> mDisplayActionItems = new List<ValueDisplayItem<SolmetorResultsQueueDisplayAction>>();
        private readonly List<ValueDisplayItem<FilmstripLedStyle>> mLedStyleItems = new List<ValueDisplayItem<FilmstripLedStyle>>();

        public ResultsQueueSettingsViewModel(IResultsQueueSettingsService service, IViewModelBroadcaster broadcaster)
            : base(broadcaster)
        {
            mService = service;

            mQueueModeItems.Add(ValueDisplayItem.New(SolmetorResultsQueueMode.None, Strings.Disabled()));
            if (mService.PassesSupported)
                mQueueModeItems.Add(ValueDisplayItem.New(SolmetorResultsQueueMode.OnlyPass, Strings.PassResults()));
            mQueueModeItems.Add(ValueDisplayItem.New(SolmetorResultsQueueMode.OnlyFail, Strings.FailResults()));
            mQueueModeItems.Add(ValueDisplayItem.New(SolmetorResultsQueueMode.All, Strings.PassAndFailResults()));
            if (mService.SeparateQueueSupported)
                mQueueModeItems.Add(ValueDisplayItem.New(SolmetorResultsQueueMode.Separate, DisplayStrings.SeparatePassFailResults));

            mQueueTypeItems.Add(ValueDisplayItem.New(SolmetorResultsQueueType.Last, Strings.QueueType.MostRecent()));
            mQueueTypeItems.Add(ValueDisplayItem.New(SolmetorResultsQueueType.First, Strings.QueueType.FirstOnly()));

            mDisplayActionItems.Add(ValueDisplayItem.New(SolmetorResultsQueueDisplayAction.Freeze, DisplayStrings.Freeze));
            mDisplayActionItems.Add(ValueDisplayItem.New(SolmetorResultsQueueDisplayAction.Pause, DisplayStrings.Pause));
            mDisplayActionItems.Add(ValueDisplayItem.New(SolmetorResultsQueueDisplayAction.Nothing));

            foreach (FilmstripLedStyle style in Enum.GetValues(typeof(FilmstripLedStyle)))
                mLedStyleItems.Add(ValueDisplayItem.New(style));

            int min = mService.MinQueueSize, max = mService.MaxQueueSize;
            var settings = ReadSettings();
            SetField(new ValueRange(settings != null ? ValueRange.Clamp(settings.QueueSize, min, max) : min, min, max), true, "QueueSize");
            SetField(new ValueRange(ValueRange.Clamp(mService.GetPassQueueSize(), min, max), min, max), true, "PassQueueSize");
            SetField(new ValueRange(ValueRange.Clamp(mService.GetFailQueueSize(), min, max), min, max), true, "FailQueueSize");
            if (settings != null)
            {
                Mode = settings.Mode;
                Type = settings.Type;
                ClearOnline = settings.ClearOnline;
                WatchCell = settings.WatchCellLocation;
                CellEqualsNeg = settings.CellEqualsZero == SolmetorResultsQueueCondition.Fail && settings.CellIsNegative == SolmetorResultsQueueCondition.Fail;
                CellEqualsErr = settings.CellEqualsErr == SolmetorResultsQueueCondition.Fail;
                CellEqualsPos = settings.CellIsPositive == SolmetorResultsQueueCondition.Fail;
            }
            else
            {
                WatchCell = SolmetorCellLocation.Invalid;
            }

            var options = mService.Options;
            DisplayAction = options.DisplayAction;
            PauseDelay = options.PauseDelay;
            LedStyle = options.LedStyle;
            SavePath = options.SavePath;

            AddRule(() => SavePath, () => SavePathError == null, () => SavePathError);

            AcceptCommand = new DelegateCommand(o => Accept());
            RejectCommand = new DelegateCommand(o => SetCompleted(false));

            mService.StateChanged += Service_Changed;
            mService.InLiveModeChanged += Service_Changed;
        }

        public IEnumerable<ValueDisplayItem<SolmetorResultsQueueMode>> QueueModeItems { get { return mQueueModeItems; } }
        public IEnumerable<ValueDisplayItem<SolmetorResultsQueueType>> QueueTypeItems { get { return mQueueTypeItems; } }
        public IEnumerable<ValueDisplayItem<SolmetorResultsQueueDisplayAction>> DisplayActionItems { get { return mDisplayActionItems; } }
        public IEnumerable<ValueDisplayItem<FilmstripLedStyle>> LedStlyeItems { get { return mLedStyleItems; } }

        public SolmetorResultsQueueMode Mode { get { return GetField<SolmetorResultsQueueMode>(); } set { SetField(value); } }
        public ValueRange QueueSize { get { return GetField<ValueRange>(); } }
        public ValueRange PassQueueSize { get { return GetField<ValueRange>(); } }
        public ValueRange FailQueueSize { get { return GetField<ValueRange>(); } }
        public SolmetorResultsQueueType Type { get { return GetField<SolmetorResultsQueueType>(); } set { SetField(value); } }
        public SolmetorResultsQueueDisplayAction DisplayAction { get { return GetField<SolmetorResultsQueueDisplayAction>(); } set { SetField(value); } }
        public int PauseDelay { get { return GetField<int>(); } set { SetField(value); } }
        public int MinPauseDelay { get { return SolmetorFilmstripResultsQueueOptions.MinPauseDelay; } }
        public int MaxPauseDelay { get { return SolmetorFilmstripResultsQueueOptions.MaxPauseDelay; } }
        public bool ClearOnline { get { return GetField<bool>(); } set { SetField(value); } }
        public SolmetorCellLocation WatchCell { get { return GetField<SolmetorCellLocation>(); } set { SetField(value); } }
        public bool CellEqualsNeg { get { return GetField<bool>(); } set { SetField(value); } }
        public bool CellEqualsErr { get { return GetField<bool>(); } set { SetField(value); } }
        public bool CellEqualsPos { get { return GetField<bool>(); } set { SetField(value); } }
        public FilmstripLedStyle LedStyle { get { return GetField<FilmstripLedStyle>(); } set { SetField(value); } }
        public string SavePath { get { return GetField<string>(); } set { SetField(value); } }

        public Image PassIcon { get { return StatusIconImages.GetPassIcon((Cognex.InSight.Controls.Display.SolmetorStatusLevelStyle)LedStyle); } }
        public Image FailIcon { get { return StatusIconImages.GetFailIcon((Cognex.InSight.Controls.Display.SolmetorStatusLevelStyle)LedStyle); } }
        public Image WarnIcon { get { return StatusIconImages.GetWarnIcon((Cognex.InSight.Controls.Display.SolmetorStatusLevelStyle)LedStyle); } }

        public bool SeparateQueueSupported { get { return mService.SeparateQueueSupported; } }

        /// <summary>The queue can be set up while the sensor is offline and not acquiring live.</summary>
        private bool Editable { get { return mService.State == SolmetorInSightState.Offline && !mService.InLiveMode; } }
        private bool QueueOn { get { return Editable && Mode != SolmetorResultsQueueMode.None; } }

        public bool QueueModeEnabled { get { return Editable; } }
        public bool QueueSizeEnabled { get { return QueueOn && Mode != SolmetorResultsQueueMode.Separate; } }
        public bool SeparateQueueSizeEnabled { get { return QueueOn && Mode == SolmetorResultsQueueMode.Separate; } }
        public bool QueueTypeEnabled { get { return QueueOn; } }
        public bool DisplayActionEnabled { get { return QueueOn; } }
        public bool PauseDelayEnabled { get { return QueueOn && DisplayAction == SolmetorResultsQueueDisplayAction.Pause; } }
        public bool ClearOnlineEnabled { get { return QueueOn; } }
        public bool CellConditionsEnabled { get { return QueueOn; } }
        public bool LedStyleEnabled { get { return QueueOn; } }
        public bool SavePathEnabled { get { return QueueOn; } }

        public BaseCommand AcceptCommand { get; private set; }
        public BaseCommand RejectCommand { get; private set; }

        /// <summary>
        /// The save path's error, or null: empty, bad characters or a folder that does not exist.
        /// </summary>
        private string SavePathError
        {
            get
            {
                var path = SavePath;
                if (string.IsNullOrEmpty(path))
                    return Strings.FolderPathCannotBeEmptyString();
                if (!PathHelper.ValidatePathCharacters(path))
                    return Strings.InvalidCharactersInFileName();
                return Directory.Exists(path) ? null : Strings.FolderDoesNotExist();
            }
        }

        protected override void AfterPropertyChanged(string propertyName)
        {
            base.AfterPropertyChanged(propertyName);
            if (propertyName == "Mode" || propertyName == "DisplayAction")
            {
                FireStateChanged();
            }
            else if (propertyName == "LedStyle")
            {
                FirePropertyChanged("PassIcon");
                FirePropertyChanged("FailIcon");
                FirePropertyChanged("WarnIcon");
            }
        }

        protected override void OnDispose(bool disposing)
        {
            mService.StateChanged -= Service_Changed;
            mService.InLiveModeChanged -= Service_Changed;
            base.OnDispose(disposing);
        }

        private void FireStateChanged()
        {
            foreach (var name in StateProperties)
                FirePropertyChanged(name);
        }

        private void Service_Changed(object sender, EventArgs e)
        {
            FireStateChanged();
        }

        private SolmetorResultsQueueSettings ReadSettings()
        {
            var rq = mService.ResultsQueue;
            if (rq == null)
                return null;
            try
            {
                rq.RequestStatus();
                var status = rq.GetStatus();
                return status != null ? status.Settings : null;
            }
            catch (SolmetorCommunicationException)
            {
                return null;
            }
        }

        private void Accept()
        {
            var rq = mService.ResultsQueue;
            var status = rq != null ? rq.GetStatus() : null;
            var settings = status != null ? status.Settings : null;
            if (settings != null)
            {
                int size = QueueSize.GetClampedValue();
                // Changing the size, mode or type empties the queue, as the old queue no longer fits.
                if (settings.QueueSize != size || settings.Mode != Mode || settings.Type != Type)
                    rq.ClearQueue();
                if (size >= 1 && size <= 20)
                    settings.QueueSize = size;
                settings.Mode = Mode;
                settings.Type = Type;
                settings.ClearOnline = ClearOnline;
                settings.WatchCellLocation = WatchCell;
                var neg = CellEqualsNeg ? SolmetorResultsQueueCondition.Fail : SolmetorResultsQueueCondition.Pass;
                settings.CellIsNegative = neg;
                settings.CellEqualsZero = neg;
                settings.CellEqualsErr = CellEqualsErr ? SolmetorResultsQueueCondition.Fail : SolmetorResultsQueueCondition.Pass;
                settings.CellIsPositive = CellEqualsPos ? SolmetorResultsQueueCondition.Fail : SolmetorResultsQueueCondition.Pass;
                settings.RejectAction = DisplayAction == SolmetorResultsQueueDisplayAction.Nothing
                    ? SolmetorResultsQueueRejectAction.None
                    : SolmetorResultsQueueRejectAction.FreezeQueue;
                rq.SetSettings(settings, true);
                if (Mode == SolmetorResultsQueueMode.Separate)
                    mService.SetSeparateQueueSize(PassQueueSize.GetClampedValue(), FailQueueSize.GetClampedValue());
            }

            var options = mService.Options;
            options.DisplayAction = DisplayAction;
            options.PauseDelay = PauseDelay;
            options.LedStyle = LedStyle;
            var path = SavePath;
            if (!string.IsNullOrEmpty(path) && PathHelper.ValidatePathCharacters(path))
                options.SavePath = path;
            SetCompleted(true);
        }
    }
}

/*
 * Drives a clock display for a NowBlock by polling the block's time output pin once per second on
 * a DispatcherTimer. Each tick copies a DateTime found on that pin into Time. Setting Time raises
 * change notifications for Time and for both hand angles. IsEnabled starts and stops the polling.
 */
using System;
using System.Composition;
using System.Windows.Threading;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.VisionPro.Internal.Blocks;


namespace Cognex.Designer.VisionPro.IDE.Internal.Sequences.Views.ViewModel
{

    [Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(NowBlockViewModel), typeof(NowBlock))]
    public class NowBlockViewModel : BlockViewModel<NowBlock>
    {

        private readonly DispatcherTimer _timer;

        private DateTime? _time;

        /// <summary>
        /// The timer is created stopped, so nothing polls until IsEnabled is set to true.
        /// </summary>
        public NowBlockViewModel(NowBlock model) : base(model)
        {
            _timer = new DispatcherTimer
            {
                Interval = TimeSpan.FromMilliseconds(1000),
            };

            _timer.Tick += OnTimerTick;

            Model = model;
        }

        public NowBlockViewModel() : this(null)
        {
        }

        public double HourHandRotation
        {
            get
            {
                // Returns 0 until a tick has delivered a time.
                if (!_time.HasValue)
                    return 0;
        
                const double HALF_HOUR = 30;
                const double HALF_MIN = 0.5f;
                // The angle is 30 degrees per hour plus 0.5 per minute. For example, 14:30 gives
                // 420 + 15 = 435; because Hour runs 0–23, afternoon values exceed 360.
                return (HALF_HOUR * _time.Value.Hour) + (HALF_MIN * _time.Value.Minute);
            }
        }

        public bool IsEnabled
        {
            get { return _timer.IsEnabled; }
            set { _timer.IsEnabled = value; }
        }

        public double MinuteHandRotation
        {
            get
            {
                if (!_time.HasValue)
                    return 0;
        
                const double SIXTH = 60 / 10.0f;
                const double SECOND = 1 / 10.0;
                // The angle is 6 degrees per minute plus 0.1 per second. For example, 30 min 30 s
                // gives 180 + 3 = 183.
                return (SIXTH * _time.Value.Minute) + (SECOND * _time.Value.Second);
            }
        }

        public DateTime? Time
        {
            private set
            {
                // An equal value raises no notifications, so an unchanged pin causes no redraw.
                if (_time == value)
                    return;
        
                _time = value;
                OnPropertyChanged(nameof(HourHandRotation));
                OnPropertyChanged(nameof(MinuteHandRotation));
                OnPropertyChanged(nameof(Time));
            }
            get
            {
                return _time;
            }
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            // A tick where the pin is missing or holds no DateTime leaves Time unchanged.
            if (Model.Outputs.TryGetValue(NowBlock.TimeOutputPinName, out Pin pinValue) &&
                pinValue.Value is DateTime time)
            {
                Time = time;
            }
        }

    }

}

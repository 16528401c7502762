using System;
using System.Composition;
using System.Windows.Threading;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.VisionPro.Internal.Blocks;
namespace Cognex.Designer.VisionPro.IDE.Internal.Sequences.Views.ViewModel
{
    /// <summary>
    /// View model for the now block.
    /// </summary>
    [Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(NowBlockViewModel), typeof(NowBlock))]
    public partial class NowBlockViewModel : BlockViewModel<NowBlock>
    {
        /// <summary>
        /// Timer used for updating the time of the now block in run mode.
        /// </summary>
        private readonly DispatcherTimer m_timer;

        /// <summary>
        /// Store the time.
        /// </summary>
        private DateTime? m_time;

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="model">Now block</param>
        public NowBlockViewModel(NowBlock model)
        {
            // The timer is built before Model is set, so IsEnabled can be read or set as soon as
            // the constructor returns. A DispatcherTimer ticks on the thread that created it,
            // which is the UI thread here.
            var m_timer = new DispatcherTimer();
            // One tick per second matches the resolution of the minute hand, which moves 0.1
            // degree per second.
            m_timer.Interval = TimeSpan.FromMilliseconds(1000);
            this.m_timer = m_timer;
            // The timer is created disabled and only starts when IsEnabled is set, here driven by
            // the view's visibility.
            m_timer.Tick += TimerTick;
            Model = model;
        }


        /// <summary>
        /// Parameterless constructor for the view-designer.
        /// </summary>
        public NowBlockViewModel()
            : this(null)
        {
        }

        /// <summary>
        /// Gets the hour hand degree measured clockwise from due north.
        /// </summary>
        /// <value> The hour hand rotation. </value>
        public double HourHandRotation
        {
            // 30 degrees per hour plus 0.5 degree per minute. DateTime.Hour runs 0 to 23, so 15:30
            // gives 450 + 15 = 465, one full turn past 105. No time yet gives 0, straight up.
            get { return m_time == null ? 0 : 30 * m_time.Value.Hour + 0.5 * m_time.Value.Minute; }
        }

        /// <summary>
        /// Gets/Sets whether the timer is enabled or not.
        /// </summary>
        public bool IsEnabled
        {
            get { return m_timer.IsEnabled; }
            set { m_timer.IsEnabled = value; }
        }

        /// <summary>
        /// Gets the minute hand degree measured clockwise from due north.
        /// </summary>
        /// <value> The minute hand rotation. </value>
        public double MinuteHandRotation
        {
            // 6 degrees per minute plus 0.1 degree per second. For example 20:45 gives 270 + 4.5 =
            // 274.5. No time yet gives 0.
            get { return m_time == null ? 0 : 6 * m_time.Value.Minute + 0.1 * m_time.Value.Second; }
        }

        /// <summary>
        /// Gets or sets the current time.
        /// </summary>
        /// <value> The m_time. </value>
        public DateTime? Time
        {
            get { return m_time; }
            private set
            {
                // Skipping an equal value means a paused output raises no change notifications on
                // each tick.
                if (m_time == value)
                {
                    return;
                }

                m_time = value;

                // The hand angles derive from the time, so they are notified together with the
                // output value.
                OnPropertyChanged(OutputValueProperty);
                OnPropertyChanged(HourHandRotationProperty);
                OnPropertyChanged(MinuteHandRotationProperty);
            }
        }

        /// <summary>
        /// Updates run mode view.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        void TimerTick(object sender, EventArgs e)
        {
            // Time only changes when the output pin holds a DateTime. A missing pin or any other
            // value leaves the last shown time in place.
            if (Model.Outputs.TryGetValue(VALUE_NAME, out Pin pin) && pin.Value is DateTime dt)
            {
                Time = dt;
            }
        }
    }
}

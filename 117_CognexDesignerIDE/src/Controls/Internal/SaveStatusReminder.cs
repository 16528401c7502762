/*
 * Shows a status-bar reminder of how long it has been since the project was last saved, counting
 * up on a one-minute DispatcherTimer. When the control loads, and again on each ProjectChanged
 * event from IProjectSource, Reset zeroes the count and Start runs the timer. Each tick adds one
 * interval's worth of minutes, refreshes the tooltip and message text, and recomputes the color.
 * The color shifts in hue from lime toward red as CurrentMinutes approaches MaxMinutes, using the
 * two HSL conversion helpers. The timer runs only while the IDE is in program mode, and all state
 * reaches the XAML through PropertyChanged notifications.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Resources;
using Cognex.ServiceLocator;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Core.Project;
using System.Windows.Media.Effects;
using System.Windows.Controls.Primitives;

namespace Cognex.Designer.IDE.Controls.Internal
{
    /// <summary>
    /// Interaction logic for SaveStatusReminder.xaml
    /// </summary>
    public partial class SaveStatusReminder : System.Windows.Controls.UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Starting color; its HSL hue is 1/3 (lime is R0 G255 B0), and OnShadowChanged scales that
        /// hue down toward 0, which is red.
        /// </summary>
        private readonly Color _originalColor = System.Windows.Media.Colors.Lime;
        private DispatcherTimer timer;
        private double _currentMinutes;
        private double _maxMinutes;
        private Color _color;
        private string _saveMessage;
        /// <summary>
        /// Minutes added per tick, derived from the timer interval in Reset; it stays 0 until Reset
        /// runs.
        /// </summary>
        private double _minutesPerTick;

        public SaveStatusReminder()
        {
            // Set before the first OnShadowChanged call, which divides by MaxMinutes; it must stay
            // above zero or that ratio becomes NaN.
            MaxMinutes = 1;

            InitializeComponent();

            // In the XAML designer no service is resolved and no timer is created, so Timer stays
            // null; StatusBarSaveReminderInit returns early there, so Reset and Start are never
            // reached.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                Locator.Current.GetInstance<IDevEnvModeProvider>().ModeChanged += ModeChanged;

                var myDispatcherTimer = new DispatcherTimer();
                myDispatcherTimer.Interval = TimeSpan.FromSeconds(60);
                // Assigning through the Timer property rather than the field is what hooks
                // TimerTick to the new timer.
                Timer = myDispatcherTimer;
            }

            this.Loaded += new RoutedEventHandler(StatusBarSaveReminderInit);

            // With CurrentMinutes still 0, this sets the initial lime color.
            OnShadowChanged();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public double CurrentMinutes
        {
            get
            {
                return _currentMinutes;
            }
            set
            {
                // Changes smaller than 0.00001 are ignored, and no notification is raised for
                // them.
                if (Math.Abs(_currentMinutes - value) < 0.00001)
                {
                    return;
                }
                else if (value >= MaxMinutes)
                {
                    // Once the count reaches MaxMinutes, ColorBoxSize listeners are also notified.
                    _currentMinutes = value;
                    OnColorBoxSizeChanged();
                }
                else
                {
                    _currentMinutes = value;
                }

                OnPropertyChanged("CurrentMinutes");
            }
        }

        public double MaxMinutes
        {
            get { return _maxMinutes; }
            set
            {
                _maxMinutes = value;

                OnPropertyChanged("MaxMinutes");
            }
        }

        public Brush MyBrush
        {
            get
            {
                // A new brush is built on each read; the MyColor setter raises MyBrush so bindings
                // fetch it again.
                return new SolidColorBrush(_color);
            }
        }

        public Color MyColor
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
                OnPropertyChanged("MyBrush");
                OnPropertyChanged("MyColor");
            }
        }

        public double ShadowOpacity
        {
            get
            {
                // This is a step, not a fade: 0 before the limit, 0.8 at or past it.
                if (CurrentMinutes < MaxMinutes)
                {
                    return 0;
                }

                return 0.8;
            }
        }

        public string ToolTipText
        {
            get
            {
                return string.Format(Cognex.Designer.IDE.Properties.Resources.ItHasBeenMoreThan00MinutesSinceYourLastSave, CurrentMinutes);
            }
        }

        public string SaveMessage
        {
            get { return _saveMessage; }
            set
            {
                _saveMessage = value;
                OnPropertyChanged("SaveMessage");
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                // Resolved on each read; when no ISaveProjectAction is registered, the command is
                // null.
                var save = Locator.Current.GetInstanceOrDefault<ISaveProjectAction>();
                if (save == null)
                {
                    return null;
                }

                return save.Execute;
            }
        }

        private DispatcherTimer Timer
        {
            get
            {
                return timer;
            }
            set
            {
                // Ignoring reassignment of the same timer keeps TimerTick from being subscribed
                // twice, and detaching from the old timer stops it from driving this control.
                if (timer == value)
                {
                    return;
                }

                if (timer != null)
                {
                    timer.Tick -= TimerTick;
                }

                timer = value;

                if (timer != null)
                {
                    timer.Tick += TimerTick;
                }
            }
        }

        /// <summary>
        /// Starts the save reminder
        /// </summary>
        public void Start()
        {
            Timer.Start();
        }

        /// <summary>
        /// Resets the save reminder to the current time.
        /// </summary>
        public void Reset()
        {
            // Restores lime directly, which matches what OnShadowChanged computes at zero minutes.
            MyColor = _originalColor;
            // With the 60-second interval this is 60000 / 60000 = 1 minute per tick.
            _minutesPerTick = Timer.Interval.TotalMilliseconds / 60000;
            // Stopping here makes the next Start begin a fresh full interval, so the first tick
            // comes a whole interval after the reset.
            Timer.Stop();
            CurrentMinutes = 0;

            OnPropertyChanged("ColorBoxSize");
            SaveMessage = string.Empty;
            OnPropertyChanged("ToolTipText");
        }

        /// <summary>
        /// Converts hue, saturation and lightness, each expected in 0..1, to an opaque RGB color. v
        /// is the largest channel and m the smallest; the hue times 6 picks one of six sextants,
        /// and fract interpolates the rising or falling middle channel. Example: h 1/6, s 1, l 0.5
        /// gives v 1, m 0, sextant 1, fract 0, so r = mid2 = 1, g = 1, b = 0, which is yellow. A
        /// hue of exactly 1 gives sextant 6, which no case matches, so the color stays gray at l.
        /// </summary>
        public static Color HSL2RGB(double h, double sl, double l)
        {
            double v;
            double r, g, b;

            r = l;   // default to gray
            g = l;
            b = l;
            v = (l <= 0.5) ? (l * (1.0 + sl)) : (l + sl - l * sl);

            // v is 0 only when lightness is 0, which yields black without reaching the division by
            // v.
            if (v > 0)
            {
                double m;
                double sv;
                int sextant;
                double fract, vsf, mid1, mid2;

                m = l + l - v;
                sv = (v - m) / v;
                h *= 6.0;
                sextant = (int)Math.Truncate(h);
                fract = h - sextant;
                vsf = v * sv * fract;
                mid1 = m + vsf;
                mid2 = v - vsf;

                switch (sextant)
                {
                    case 0:
                        r = v;
                        g = mid1;
                        b = m;
                        break;
                    case 1:
                        r = mid2;
                        g = v;
                        b = m;
                        break;
                    case 2:
                        r = m;
                        g = v;
                        b = mid1;
                        break;
                    case 3:
                        r = m;
                        g = mid2;
                        b = v;
                        break;
                    case 4:
                        r = mid1;
                        g = m;
                        b = v;
                        break;
                    case 5:
                        r = v;
                        g = m;
                        b = mid2;
                        break;
                }
            }

            Color rgb = new Color();
            rgb.A = (byte)(255);
            // Each channel is clamped at 0 and scaled from 0..1 to 0..255; Convert.ToByte rounds
            // to the nearest whole value.
            rgb.R = Convert.ToByte(Math.Min(255, Math.Max(0.0, r)) * 255);
            rgb.G = Convert.ToByte(Math.Min(255, Math.Max(0.0, g)) * 255);
            rgb.B = Convert.ToByte(Math.Min(255, Math.Max(0.0, b)) * 255);
            return rgb;
        }

        /// <summary>
        /// Inverse of HSL2RGB, returning h, s and l in 0..1 through the ref parameters. Example for
        /// lime: r 0, g 1, b 0 give cmax 1, cmin 0, l 0.5 and s = 1 / (1 + 0) = 1. Green is the
        /// largest channel and blue the smallest, so h = 1 + r2 = 2, then 2 / 6 = 1/3.
        /// </summary>
        public static void RGB2HSL(Color rgb, ref double h, ref double s, ref double l)
        {
            double delta;
            double r = rgb.R / 255.0;
            double g = rgb.G / 255.0;
            double b = rgb.B / 255.0;

            h = 0;
            s = 0;
            l = 0;

            double cmax = Math.Max(r, g);
            cmax = Math.Max(cmax, b);
            double cmin = Math.Min(r, g);
            cmin = Math.Min(cmin, b);

            l = (cmax + cmin) / 2.0;

            // Black returns with all three values 0.
            if (l <= 0.0)
            {
                return;
            }
            delta = cmax - cmin;
            s = delta;

            // A gray has delta 0 and returns with hue 0, which also keeps the divisions by delta
            // below from seeing zero.
            if (s > 0.0)
            {
                s = s / ((l <= 0.5) ? (cmax + cmin) : (2 - cmax - cmin));
            }
            else
            {
                return;
            }

            double r2 = (cmax - r) / delta;
            double g2 = (cmax - g) / delta;
            double b2 = (cmax - b) / delta;

            // r2, g2 and b2 measure how far each channel sits below the maximum. The branch picks
            // the sextant from which channel is largest and which is smallest, giving h in 0..6
            // before the final division.
            if (r == cmax)
            {
                h = (g == cmin) ? 5.0 + b2 : 1.0 - g2;
            }
            else if (g == cmax)
            {
                h = (b == cmin) ? 1.0 + r2 : 3.0 - b2;
            }
            else
            {
                h = (r == cmin) ? 3.0 + g2 : 5.0 - r2;
            }

            h = h / 6.0;
        }

        private void ModeChanged(object sender, DevEnvModeChangedEventArgs e)
        {
            // Outside program (full editing) mode the count pauses rather than resets; it resumes from the same
            // value when program mode returns.
            if (e.Mode != DevEnvMode.Program)
            {
                this.Visibility = System.Windows.Visibility.Collapsed;
                Timer.IsEnabled = false;
                return;
            }

            this.Visibility = Visibility.Visible;
            Timer.IsEnabled = true;
        }

        private void StatusBarSaveReminderInit(object sender, RoutedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // Initiate the save reminder to start at 0 mins.
            Locator.Current.GetInstance<IProjectSource>().ProjectChanged += (_, __) =>
            {
                // Reset runs before Start on each project change, so the timer is stopped, the
                // count zeroed and _minutesPerTick set before the timer runs again.
                this.Reset();
                this.Start();
            };

            this.Reset();
            this.Start();
        }

        /// <summary>
        /// Ticks the save reminder over 1 minute to get an indication of time since last save.
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            // If called off the UI thread, the tick re-runs synchronously on the dispatcher,
            // because it sets bound properties.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(() => this.TimerTick(sender, e));
                return;
            }

            // With the default interval each tick adds one minute. With MaxMinutes 1, the first
            // tick already reaches the limit, so the color turns fully red.
            CurrentMinutes += _minutesPerTick;
            OnPropertyChanged("ToolTipText");
            OnShadowChanged();
            SaveMessage = string.Format(Cognex.Designer.IDE.Properties.Resources.LastSaved0MinutesAgo, CurrentMinutes);
        }

        private void OnColorBoxSizeChanged()
        {
            OnPropertyChanged("ColorBoxSize");
        }

        private void OnShadowChanged()
        {
            // i is the fraction of the limit used, capped at 1 so the hue never drops below 0.
            // Example: with MaxMinutes 2 and CurrentMinutes 1, i is 0.5, lime's hue 1/3 becomes
            // 1/6, and HSL2RGB gives yellow; at or past the limit the hue is 0, which is red.
            double i = Math.Min(CurrentMinutes, MaxMinutes) / MaxMinutes;
            double h = 0;
            double s = 0;
            double l = 0;

            RGB2HSL(_originalColor, ref h, ref s, ref l);

            h *= 1.0 - i;

            MyColor = HSL2RGB(h, s, l);
        }

        private void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null reference.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.Platform;

namespace Cognex.Telvaren.Diagnostics
{
    /// <summary>
    /// Drives mouse, pen and keyboard events to stress-test UI code.
    /// </summary>
    [CoverageExclude]
    public class TelvarenBullInChinaShop : IDisposable
    {
        /// <summary>
        /// Standard general date/time pattern, so trace timestamps follow the current culture's
        /// short date and long time.
        /// </summary>
        private const string DATE_TIME_FORMAT = "G";
        private const string _configFileName = "BullInChinaShop.config";
        /// <summary>
        /// Base timer interval in milliseconds. Tranquilize scales it by 1 to 100, giving 10 to
        /// 1000 ms between actions.
        /// </summary>
        private const int THRASH_SPEED = 10;

        #region Constructors

        /// <summary>
        /// Creates a new BICS instance to trash the provided Control.
        /// </summary>
        /// <param name="chinaShop">The Control to trash.</param>
        public TelvarenBullInChinaShop(Control chinaShop)
        {
            // The timer raises Tick on the UI thread, so every injected event is issued from the
            // thread that owns the control.
            _thrashTimer = new Timer();
            _thrashTimer.Interval = THRASH_SPEED;
            _thrashTimer.Tick += new EventHandler(ThrashTimer_Tick);
            // The matador registers itself in Debug.Listeners when it is constructed, so any
            // Debug.Fail stops this instance from then on.
            _matador = new TelvarenMatador(this);

            _chinaShop = chinaShop;
            // Tearing down the target also disposes this instance, so the timer never fires
            // against a disposed control.
            chinaShop.Disposed += new EventHandler(ChinaShop_Disposed);
        } 

        #endregion

        #region Private Members

        private Control _chinaShop;
        private Timer _thrashTimer;
        private int _stamina;
        private int _actionCount;
        private int _startTicks;
        /// <summary>
        /// Static and reseeded by each RunAmok. Ignore also reads it, so it is null until the first
        /// run.
        /// </summary>
        private static Random _rnd;
        private TelvarenMatador _matador;
        /// <summary>
        /// The seed defaults to 42. Zero has a special meaning: each tick only clicks in place,
        /// with no movement or keys.
        /// </summary>
        private int _madCow = 42;
        /// <summary>
        /// Shared by all instances. Any Stop or Dispose clears it, even while another instance is
        /// still running.
        /// </summary>
        private static bool _automatedTestingActive;

        #endregion

        #region Events

        /// <summary>
        /// Generated when the BICS is starting.
        /// </summary>
        public event EventHandler Starting;

        /// <summary>
        /// Generated when the BICS has stopped.
        /// </summary>
        public event EventHandler Stopped;

        #endregion

        #region Public Members

        /// <summary>
        /// Releases all resources used by this BullInChinaShop instance.
        /// </summary>
        public void Dispose()
        {
            if (_thrashTimer != null)
            {
                _thrashTimer.Dispose();
                _thrashTimer = null;
            }
            if (_matador != null)
            {
                _matador.Dispose();
                _matador = null;
            }
            if (_chinaShop != null)
            {
                // A new delegate built from the same target and method compares equal, so this
                // removes the handler added in the constructor.
                _chinaShop.Disposed -= new EventHandler(ChinaShop_Disposed);
                _chinaShop = null;
            }
            // Cleared unconditionally, so disposing an idle instance also clears the flag set by a
            // running one.
            _automatedTestingActive = false;
        }

        void ChinaShop_Disposed(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// Gets a bool indicating whether any BICS instance is currently trashing.
        /// </summary>
        public static bool AutomatedTestingActive
        {
            get { return _automatedTestingActive; }
        }

        /// <summary>
        /// Static, so every instance and ReadConfig share the same key list. Setting it on one
        /// instance changes it for all.
        /// </summary>
        static byte[] __keyCodes = new byte[0];
        /// <summary>
        /// Gets or sets the collection of Virtual Key Codes that the BICS will inject.
        /// </summary>
        public byte[] KeyCodes
        {
            get { return __keyCodes; }
            set
            {
                // Null is stored as an empty array, so the tick code can test Length without a
                // null check.
                if (value == null)
                {
                    value = new byte[0];
                }
                __keyCodes = value;
            }
        }

        /// <summary>
        /// Also static. ReadConfig writes it directly, skipping the 0 to 1 range check in the
        /// setter.
        /// </summary>
        static double __keyProbability = 0.0;
        /// <summary>
        /// Gets or sets the probability that a keypress will be injected instead of a mouse movement or click.
        /// </summary>
        public double KeyProbability
        {
            get 
            { 
                return __keyProbability;
            }
            set
            {
                if (value < 0.0 || value > 1.0)
                {
                    throw new ArgumentOutOfRangeException("KeyProbability", "KeyProbability must be between 0 and 1 inclusive.");
                }
                __keyProbability = value;
            }
        }

        /// <summary>
        /// Gets or sets the random seed used by this BICS.
        /// </summary>
        public int MadCow
        {
            get { return _madCow; }
            set { _madCow = value;}
        }

        /// <summary>
        /// Gets the name identifying this BICS.
        /// </summary>
        private string MadCowName
        {
            // The seed is shown as a number followed by its UTF-16 character. For example, 42
            // gives "42(*)".
            get { return MadCow.ToString() + "(" + ((char)MadCow).ToString() + ")"; }
        }

        /// <summary>
        /// True while the BICS is actively trashing the ChinaShop.
        /// </summary>
        public bool Running
        {
            get { return _thrashTimer != null && _thrashTimer.Enabled; }
        }

        /// <summary>
        /// Starts the BICS trashing the ChinaShop.
        /// </summary>
        /// <param name="stamina">The number of events that BICS will generate</param>
        public void RunAmok(int stamina)
        {
            // Generate a Starting event.
            if (Starting != null)
            {
                Starting(this, EventArgs.Empty);
            }

            // Reading the config resets the ignored controls, KeyProbability and KeyCodes. A
            // config file found on disk overrides values set earlier through the properties.
            ReadConfig();

            // Initialize random seed.
            _rnd = new Random(_madCow);

            _stamina = stamina;
            _actionCount = 0;
            // TickCount wraps after about 24.9 days. The subtraction in integer arithmetic still
            // gives the correct elapsed time within that span.
            _startTicks = Environment.TickCount;

            TelvarenTrace.Write("\r\n\r\nBICS "
                + _madCow.ToString() + " starting " + stamina.ToString() + " iterations.\r\nTime: "
                + DateTime.UtcNow.ToString(DATE_TIME_FORMAT) + "\r\n" +
                TelvarenPerformanceCounters.GetUsageSummary());
            
            _automatedTestingActive = true;

            // Start the timer.
            _thrashTimer.Enabled = true;
        }
        
        /// <summary>
        /// Stops the BICS from trashing the ChinaShop.
        /// </summary>
        public void StopTheMadness()
        {
            if (Running)
            {
                // Disabled before Stopped is raised, so handlers see Running as false.
                _thrashTimer.Enabled = false;

                // Generate a Stopped event.
                if (Stopped != null)
                {
                    Stopped(this, EventArgs.Empty);
                }

                // Integer division truncates. For example, 2999 ms reports 2 seconds.
                int seconds = (Environment.TickCount - _startTicks) / 1000;
                TelvarenTrace.Write("\r\n\r\nBICS "
                    + _madCow.ToString() + " stopped after "
                    + _actionCount.ToString() + " iterations, " + seconds.ToString() + " seconds.\r\nTime: "
                    + DateTime.UtcNow.ToString(DATE_TIME_FORMAT)
                    + "\r\n" + TelvarenPerformanceCounters.GetUsageSummary());
                _automatedTestingActive = false;
            }
        }
        
        /// <summary>
        /// Sets the speed of the BICS.
        /// </summary>
        /// <param name="level">Ranges from 1 to 100.  1 is the fastest and 100 is the slowest</param>
        public void Tranquilize(int level)
        {
            // multiply timer interval by given factor, which cannot be less than 1 or greater than 100
            _thrashTimer.Interval =
                THRASH_SPEED * Math.Max( 1, Math.Min(100, level) );
        }
        #endregion

        #region Private Members

        private void ThrashTimer_Tick(object sender, EventArgs e)
        {
            // The stop is checked at the start of the next tick, so a stamina of 0 stops on the
            // first tick without injecting anything.
            if (_actionCount >= _stamina)
            {
                StopTheMadness();
                return;
            }
            _actionCount++;
            // Progress is traced every 100 actions.
            if (_actionCount % 100 == 0)
            {
                int seconds = (Environment.TickCount - _startTicks) / 1000;
                TelvarenTrace.Write("\r\n\r\nBICS "
                    + _madCow.ToString() + ":" + _actionCount.ToString() + "/" + _stamina.ToString()
                    + ", " + seconds.ToString() + " seconds.\r\nTime: "
                    + DateTime.UtcNow.ToString(DATE_TIME_FORMAT)
                    + "\r\n" + TelvarenPerformanceCounters.GetUsageSummary());
            }

            // The seed check comes before the key branch, so a seed of 0 never injects keys even
            // when KeyProbability is 1.
            if (MadCow == 0)
            {
                // Just click in place.
                ClickMouse();
                return;
            }
            else if (__keyCodes.Length > 0 && _rnd.NextDouble() < __keyProbability)
            {
                // Next(n) returns 0..n-1, so the index stays within the array.
                byte keyCode = __keyCodes[_rnd.Next(__keyCodes.Length)];
                // The second argument, false, is passed the same way for every injected key.
                TelvarenNativeMethods.KeybdEvent(keyCode, false);
                return;
            }
            // Spaz the mouse around inside the window, eventually generating all mouse
            // events.
            Point clientPoint = new Point(_rnd.Next(_chinaShop.ClientSize.Width),
                                          _rnd.Next(_chinaShop.ClientSize.Height));
            Point screenPoint = _chinaShop.PointToScreen(clientPoint);
            // Absolute mouse coordinates span 0..65535 across the primary screen. For example,
            // X=400 on an 800-pixel-wide screen gives 32767.
            Point normalizedPoint = new Point(screenPoint.X * 65535 / Screen.PrimaryScreen.Bounds.Width,
                                              screenPoint.Y * 65535 / Screen.PrimaryScreen.Bounds.Height);
            TelvarenNativeMethods.MouseEvent(TelvarenNativeMethods.MouseFlags.Absolute | TelvarenNativeMethods.MouseFlags.Move,
                normalizedPoint.X, normalizedPoint.Y, 0);
            ClickMouse();
        }

        private void ClickMouse()
        {
            // Click the mouse at the new spot.
            if (_chinaShop.ClientRectangle.Contains(_chinaShop.PointToClient(Control.MousePosition)))
            {
                // A zero offset with no Absolute flag means down and up occur at the current
                // cursor position.
                TelvarenNativeMethods.MouseEvent(TelvarenNativeMethods.MouseFlags.LeftDown, 0, 0, 0);
                TelvarenNativeMethods.MouseEvent(TelvarenNativeMethods.MouseFlags.LeftUp, 0, 0, 0);
            }
        }

        #endregion

        #region Nested Classes

        /// <summary>
        /// Stops the BICS if a Fail occurs while debugging.
        /// </summary>
        private class TelvarenMatador : TraceListener
        {
            private TelvarenBullInChinaShop _elToro;

            /// <summary>
            /// Creates a TelvarenMatador, which listens for debug Fail events.
            /// </summary>
            /// <param name="elToro">The BICS that will be stopped on a Fail.</param>
            public TelvarenMatador(TelvarenBullInChinaShop elToro)
            {
                _elToro = elToro;          
                // Inserted at index 0 so this listener's Fail runs before the default listener,
                // which may show a blocking assert.
                Debug.Listeners.Insert(0, this);
            }

            /// <summary>
            /// Releases all resources used by this instance and unregisters from the TraceListeners.
            /// </summary>
            /// <param name="disposing"></param>
            protected override void Dispose(bool disposing)
            {
                Debug.Listeners.Remove(this);
                _elToro = null;
                base.Dispose(disposing);
            }

            public override void Fail(string message, string detailMessage)
            {
                if (_elToro != null)
                {
                    // The run stops first, so no more events are injected while the failure is
                    // reported.
                    _elToro.StopTheMadness();
                }
                base.Fail(message, detailMessage);
            }

            /// <summary>
            /// Write and WriteLine are empty, so ordinary debug output is ignored here and only
            /// Fail has an effect.
            /// </summary>
            public override void Write(string message)
            {
            }

            public override void WriteLine(string message)
            {
            }
        } // TelvarenMatador

        #endregion

        #region Auxiliary Methods

        private static void ReadConfig()
        {
            try
            {
                // CodeBase gives the location of the executing assembly, so the config is looked
                // for beside it first.
                string exeFolder =
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
                string configFilePath = Path.Combine(exeFolder, _configFileName);
                if (!File.Exists(configFilePath))
                {
                    // If no config exists in the app folder, look for a config on the USB root.
                    configFilePath = Path.Combine(
                        TelvarenPlatformServices.GetService<IEnvironmentService>().GetUSBRootPath(),
                        _configFileName);
                    if (!File.Exists(configFilePath))
                    {
                        // When no config file exists anywhere, earlier settings, including the
                        // ignored controls, are left unchanged.
                        return;
                    }
                }
                XmlDocument config = new XmlDocument();
                config.Load(configFilePath);

                XmlNodeList ignoredControlsNodes = config.SelectNodes(@"//config/IgnoredControls/IgnoredControl");
                // Cleared only once a file has loaded. An XML load failure leaves the previous
                // list in place.
                __ignoredControls.Clear();

                foreach(XmlNode node in ignoredControlsNodes)
                {
                    XmlAttribute uniqueNameAttr = node.Attributes["UniqueName"];
                    if (uniqueNameAttr != null)
                    {
                        float probability = 1.0F;
                        try
                        {
                             // A missing Probability attribute keeps the default of 1.0.
                             XmlAttribute probabilityAttr = node.Attributes["Probability"];
                             if (probabilityAttr != null)
                             {
                                 probability = float.Parse(probabilityAttr.InnerText, CultureInfo.InvariantCulture);
                             }
                        }
                        catch (FormatException)
                        { }
                        // Add throws on a repeated UniqueName. The outer catch then abandons the
                        // remaining settings.
                        __ignoredControls.Add(uniqueNameAttr.InnerText, probability);
                    }
                }

                XmlNode node1 = config.SelectSingleNode(@"//config/KeyProbability");
                try
                {
                    // If the KeyProbability node is missing, the resulting exception ends the
                    // whole read, so KeyCodes are never loaded.
                    __keyProbability = double.Parse(node1.Attributes["value"].InnerText, CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                { }

                XmlNodeList keycodeNodes = config.SelectNodes(@"//config/KeyCodes/KeyCode");
                List<byte> keyCodes = new List<byte>();
                foreach(XmlNode node in keycodeNodes)
                {
                    try
                    {
                        // Each key code must parse as a byte, 0..255. Bad or missing values are
                        // skipped one at a time.
                        keyCodes.Add(byte.Parse(node.Attributes["value"].InnerText));
                    }
                    catch (Exception)
                    { }                    
                }
                __keyCodes = keyCodes.ToArray();
            }
            catch(Exception ex)
            {
                TelvarenTrace.Write("\r\n\r\nBICS config could not be read: " + ex.Message);
            }
        }

        private static readonly Dictionary<string, float> __ignoredControls = new Dictionary<string, float>();
        public static bool Ignore(string controlName)
        {
            float probability;
            if (__ignoredControls.TryGetValue(controlName, out probability))
            {
                // A probability of 1 or more always ignores the control, and 0 or less never does.
                // This throws if no run has yet created _rnd.
                return (_rnd.NextDouble() < probability);
            }
            return false;
        }
        #endregion
    }
}

namespace Cognex.Designer.VisionPro.IDE.Internal.TestMode
{
    using System;
    using System.Composition;

    using Cognex.Designer.Editor.Modes;
    using Cognex.Diagnostics.Logging;

    /// <summary>
    /// Shared export. The mode lives in a static field, so every instance sees the same value, but
    /// ModeChanged is raised only on the instance whose setter made the change.
    /// </summary>
    [Shared]
    [Export(typeof (IDevEnvModeProvider))]
    public class DevEnvModeProvider : IDevEnvModeProvider
    {
        #region Static Fields

        /// <summary>
        /// The log.
        /// </summary>
        private static readonly ILogger Log = LogManager.GetLogger<DevEnvModeProvider>();

        /// <summary>
        /// The mode.
        /// </summary>
        private static DevEnvMode mode;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DevEnvModeProvider"/> class.
        /// </summary>
        [ImportingConstructor]
        public DevEnvModeProvider()
        {
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Occurs when mode changed.
        /// </summary>
        public event EventHandler<DevEnvModeChangedEventArgs> ModeChanged;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        public DevEnvMode Mode
        {
            get
            {
                return mode;
            }

            set
            {
                // Assigning the current mode returns early, so ModeChanged fires only on an actual
                // change.
                if (value == mode)
                {
                    return;
                }

                var oldMode = mode;
                mode = value;
                this.OnModeChanged(oldMode);
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The change mode.
        /// </summary>
        /// <param name="newMode">
        /// The new mode.
        /// </param>
        public void ChangeMode(DevEnvMode newMode)
        {
            this.Mode = newMode;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The on mode changed.
        /// </summary>
        /// <param name="oldMode">
        /// The old mode.
        /// </param>
        private void OnModeChanged(DevEnvMode oldMode)
        {
            // The handler is copied to a local so an unsubscribe between the null check and the
            // call cannot cause a null reference.
            var handler = this.ModeChanged;
            if (handler == null)
            {
                return;
            }

            // The field already holds the new mode here, so Mode gives the new value and oldMode
            // the previous one.
            handler(this, new DevEnvModeChangedEventArgs(this.Mode, oldMode));
        }

        #endregion
    }
}

using Cognex.Telvaren;

namespace Cognex.VisionView.Common
{
    /// <summary>
    /// This class represents reject action settings for a sensor.
    /// </summary>
    ///
    /// <remarks>
    /// The user can associate outgoing filmstrips, from a specific sensor, with network reject actions. The network reject action
    /// tells the receiving Permanence what action to take based on the filmstrip. Possible actions are Accept, Reroute, or Reject.
    /// The "Unspecified" state indicates that the user has not set a reject action for a particular sensor, and the filmstrip
    /// will be distributed without a reject action.
    ///
    /// In addition to network reject actions, the user can also associate a sensor with a local reject action which is subject to
    /// the reject conditions on the Persistence solution's current job.
    /// </remarks>
    public class TelvarenSensorRejectSettings
    {
        private string _address = string.Empty;
        private TelvarenFilmstripRejectAction _rejectAction;
        /// <summary>
        /// A new entry pauses for 5 seconds unless a value is given.
        /// </summary>
        private int _pauseInterval = 5;

        /// <summary>
        /// Create a new instance of TelvarenSensorRejectSettings.
        /// </summary>
        public TelvarenSensorRejectSettings()
        {
        }

        /// <summary>
        /// Create a new instance of TelvarenSensorRejectSettings.
        /// </summary>
        /// <param name="addr">The address of the sensor</param>
        /// <param name="rejectAction">The network reject action assigned to the sensor</param>
        /// <param name="pauseInterval">The amount of time in seconds to pause for a Pause action</param>
        public TelvarenSensorRejectSettings(string addr, TelvarenFilmstripRejectAction rejectAction, int pauseInterval)
        {
            Address = addr;
            RejectAction = rejectAction;
            PauseInterval = pauseInterval;
        }

        /// <summary>
        /// Gets or sets the address of the sensor.
        /// </summary>
        public string Address
        {
            get { return _address; }
            // A null address becomes empty, so address comparisons never see null.
            set { _address = (value == null) ? string.Empty : value; }
        }

        /// <summary>
        /// Gets or sets the network reject action assigned to the sensor.
        /// </summary>
        public TelvarenFilmstripRejectAction RejectAction
        {
            get { return _rejectAction; }
            set { _rejectAction = value; }
        }

        /// <summary>
        /// Gets or sets the amount of time in seconds to pause for a Pause action.
        /// </summary>
        public int PauseInterval
        {
            get { return _pauseInterval; }
            // Any value is accepted, including zero or negative; no range is enforced here.
            set { _pauseInterval = value; }
        }
    }
}

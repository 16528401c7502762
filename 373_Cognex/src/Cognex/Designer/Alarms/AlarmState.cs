namespace Cognex.Designer.Alarms {
    using Cognex.Diagnostics;
    using Cognex.Designer.Core;
    using Cognex.Designer.Database;
    using Cognex.Designer.Scripting;


    /// <summary>
    /// Alarm states
    /// </summary>
    public enum AlarmState {
        /// <summary>
        /// Alarm inactive
        /// </summary>
        Inactive,
        /// <summary>
        /// Alarm active, unacknowledged
        /// </summary>
        UnAcknowledged,
        /// <summary>
        /// Alarm active, acknowledged
        /// </summary>
        Acknowledged,
        /// <summary>
        /// Alarm inactive, acknowledged
        /// </summary>
        Restored
    }
}

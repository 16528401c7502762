namespace Cognex.Controls.Theming
{
    /// <summary>
    /// Enumeration of paintable control states
    /// </summary>
    public enum ControlState
    {
        /// <summary>
        /// Idle state inviting interaction
        /// </summary>
        Normal,

        /// <summary>
        /// Hovering state already indicating interaction
        /// </summary>
        Hot,

        /// <summary>
        /// Depressed state, may be also checked state
        /// </summary>
        Pressed,

        /// <summary>
        /// Controls that can't be interacted with
        /// </summary>
        Disabled,

        /// <summary>
        /// Controls with keyboard focus indcators
        /// </summary>
        Focused,
    }
}

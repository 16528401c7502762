namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Defines the source of a line trigger.
    /// </summary>
    public enum LineTriggerType
    {
        /// <summary>
        /// The line is triggered by hardware
        /// </summary>
        Hardware,

        /// <summary>
        /// The line is triggered by software
        /// </summary>
        Software
    }
}

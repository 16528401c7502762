namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// This interface provides a means for a tool to set the range limits of
    /// the MinSearchTime and MinExecuteTime for a vision task based on the value(s)
    /// of a tool in the system
    /// </summary>
    /// <remarks>This sets the range limits and thus the number of digits that MinSearchTime
    /// and MinExecuteTime are displayed in within the vision task regardless of their 
    /// current values. The number of digits required to display the current 
    /// MinSearchTime and MinExecuteTime values are calculated in addition to the ones 
    /// determined via SetRangeLimits to think of what the real ranges should be
    /// when there is an internal representation problem. If there is an internal
    /// representation problem then the reality of the situation is shown to the
    /// user so that they can see what the problem is vs. them being obscured by
    /// the number of digits shown in the vision task</remarks>
    public interface IEasyBuilderToolMgrSetRangeLimits
    {
        /// <summary>
        /// Provides for range limits to be set based on a particular tool in the system
        /// </summary>
        void SetRangeLimits(EasyBuilderTool tool);

        /// <summary>
        /// Indicates whether the range limits should be set
        /// </summary>
        /// <param name="tool">The content tool object to verify whether or not the range limits should be set</param>
        /// <returns>true if the range limits should be applied for the passed in tool, else false</returns>
        bool IsSetRangeLimitsEnabled(EasyBuilderTool tool);
    }
}

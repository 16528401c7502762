namespace Cognex.VisionPro.ToolGroup
{
    /// <summary>
    /// Interface for a tool group script.
    /// </summary>
    public interface ICogToolGroupScript
    {
        /// <summary>
        /// Runs the operator. Same as <i>CogToolGroup.Run()</i>, but uses the IO values modified by the Script Editor instead of the interactive IO.
        /// </summary>
        /// <param name="message">message property</param>
        /// <param name="result">result</param>
        /// <returns><i>true</i> if run is successful</returns>
        bool GroupRun(ref string message, ref CogToolResultConstants result);

        /// <summary>
        /// Called by Run(). Saves custom diagnostic info to the last run record.
        /// </summary>
        void ModifyLastRunRecord(ICogRecord lastRecord);

        /// <summary>
        /// Called by Run(). Saves custom diagnostic info to the current run record.
        /// </summary>
        void ModifyCurrentRunRecord(ICogRecord currentRecord);

        /// <summary>
        /// Initialize the script
        /// </summary>
        void Initialize(CogToolGroup host);
    }
}

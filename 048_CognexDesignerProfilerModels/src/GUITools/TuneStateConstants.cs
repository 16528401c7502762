namespace Cognex.Designer.Profiler.Models.GUITools
{
    /// <summary>
    /// Control how dynamic exposure (DEX) and dynamic gain (DGN) data (also known 
    /// as tuning data) processes during image acquisition. During the acquisition 
    /// there are three exposure and gain settings that the device uses, two of which  
    /// are getting tuned (HDR1, HDR2) and one that is not used for normal profiling 
    /// (Ignore). By changing the processing order using these settings, the acquisition 
    /// does not flash on the screen when using HMI.
    /// </summary>
    public enum TuneStateConstants
    {
        /// <summary>
        /// Default: When sending tuning data discard.
        /// </summary>
        Ignore = 0,

        /// <summary>
        /// When sending tuning data do not discard.
        /// </summary>
        HDR1 = 1,

        /// <summary>
        /// When sending tuning data do not discard.(Note: Must send HDR2 later 
        /// in the remote command file.)
        /// </summary>
        HDR2 = 2,
    }
}

namespace Cognex.Explorer.InSight.Internal
{
    /// <summary>
    /// Type of camera connected to a Vision Controller emulator.
    /// </summary>
    public enum EmulatorVisionControllerCameraType
    {
        /// <summary>
        /// Select none.
        /// </summary>
        NoSelection,

        /// <summary>
        /// CIC-300 camera type for Vision Controller.
        /// </summary>
        cic300,

        /// <summary>
        /// CIC-2000 camera type for Vision Controller.
        /// </summary>
        cic2000,

        /// <summary>
        /// CIC-4000 camera type for Vision Controller.
        /// </summary>
        cic4000,

        /// <summary>
        /// CIC-5000 camera type for Vision Controller.
        /// </summary>
        cic5000,

        /// <summary>
        /// CIC-5000R camera type for Vision Controller.
        /// </summary>
        cic5000r
    }
}


namespace Cognex.Explorer.InSight.Internal
{
    /// <summary>
    /// Emulator LLM (label) type enumeration.
    /// </summary>
    public enum EmulatorType
    {
        /// <summary>
        /// Standard emulator type.
        /// </summary>
        Standard,

        /// <summary>
        /// EZ Builder emulator type.
        /// </summary>
        EZ,

        /// <summary>
        /// InSight emulator type.
        /// </summary>
        InSight,

        /// <summary>
        /// Wafer ID emulator type.
        /// </summary>
        Wafer,

        /// <summary>
        /// Micro ID emulator type.
        /// </summary>
        Micro,

        /// <summary>
        /// Advantage OCR emulator type.
        /// </summary>
        Advantage,

        /// <summary>
        /// InSight Advantage OCR emulator type.
        /// </summary>
        InSightAdvantage,

        /// <summary>
        /// Vision Controller emulator type.
        /// </summary>
        VisionController,

        /// <summary>
        /// Yaskawa emulator type.
        /// </summary>
        Yaskawa,

        /// <summary>
        /// InSight 2000/3000 emulator type.
        /// </summary>
        InSight2000,

        /// <summary>
        /// Melvirix emulator type.
        /// </summary>
        Melvirix
    }
}

namespace Cognex.Telvaren.ComponentModel
{
    /// <summary>
    /// System information of a system that holds several sub-systems (cameras).
    /// </summary>
    public interface ITelvarenMultiSystemInformation
    {
        /// <summary>
        /// The names of the sub-systems.
        /// </summary>
        string[] SubSystems { get; }

        /// <summary>
        /// How many sub-systems the system supports.
        /// </summary>
        int SupportedSubSystems { get; }

        /// <summary>
        /// How many sub-systems are active.
        /// </summary>
        int ActiveSubsystems { get; }
    }
}

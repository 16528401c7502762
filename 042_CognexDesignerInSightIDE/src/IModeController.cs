namespace Cognex.Designer.InSight.IDE
{
    /// <summary>
    /// Defines methods used to initalize, transition, and query states.
    /// </summary>
    public interface IModeController
    {
        /// <summary>
        /// Performs any needed initialization to setup the controlling state machine.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Forces a transition to a standby state.
        /// </summary>
        void SwitchToStartupState();
    }
}

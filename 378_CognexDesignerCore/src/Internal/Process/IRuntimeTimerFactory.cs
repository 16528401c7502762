namespace Cognex.Designer.Core.Internal.Process
{
    /// <summary>
    /// Creates the timers that run-time components (timer task triggers, timer components) tick on.
    /// </summary>
    public interface IRuntimeTimerFactory
    {
        /// <summary>Creates a new, stopped timer.</summary>
        ITimer Create();
    }
}

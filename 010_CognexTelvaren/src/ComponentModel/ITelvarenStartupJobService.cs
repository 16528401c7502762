namespace Cognex.Telvaren.ComponentModel
{
    /// <summary>
    /// Startup Job (is service) service lets operators set the job file used at startup.
    /// Default Job - is the explicitly designated job file at startup.
    /// Live Job - is the current job in use.
    ///
    /// At startup:
    /// * If there is a designated job, 
    ///     * and it exists, use it.
    ///     * else prompt, load, create new, or exit;
    /// * else
    ///     * prompt, load, create new, or exit;
    ///
    /// </summary>
    public interface ITelvarenStartupJobService
    {
        /// <summary>
        /// When this is false the StartupJob setter is not meant to be used, so check it first.
        /// </summary>
        bool SetStartupJobEnabled { get; }
        /// <summary>
        /// The designated default job, which can differ from the live job now running.
        /// </summary>
        string StartupJob { get; set; }
    }
}

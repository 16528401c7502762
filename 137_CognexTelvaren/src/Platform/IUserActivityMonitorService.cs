namespace Cognex.Telvaren.Platform
{
    /// <summary>
    /// This is intended to help notify a system service of UI-user activity, to enable the service to implement an un-attended login/logout.
    /// </summary>
    public interface IUserActivityMonitorService
    {
        /// <summary>
        /// Call on each UI interaction so the service can track idle time.
        /// </summary>
        void UserActivityOccurred();
    }
}

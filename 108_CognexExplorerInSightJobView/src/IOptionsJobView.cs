namespace Cognex.Explorer.InSight.JobView
{
    public interface IOptionsJobView
    {
        /// <summary>
        /// When true, shows a 'current display' first for selected Sensor.  When false,
        /// shows a sensors 'desktop'.
        /// </summary>
        bool JobViewAsDefaultView { get; set; }

        /// <summary>
        /// When true, lock JobView connections so that new sessions cannot be created.
        /// </summary>
        bool LockedConnections { get; set; }

        /// <summary>
        /// When true, a confirmation message is given when any non-online operating mode is selected.
        /// </summary>
        bool ConfirmOnOfflineTransitions { get; set; }

        /// <summary>
        /// Uses decimal; no range is enforced here.
        /// </summary>
        decimal DefaultTransparency { get; set; }

        /// <summary>
        /// Call this after changing properties so listeners can apply the new options.
        /// </summary>
        void FireOptionsChanged();
    }
}

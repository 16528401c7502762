namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// The names of the usage events and their properties that the designer's editors report to the telemetry service.
    /// </summary>
    public static class GlobalTelemetryConfig
    {
        /// <summary>
        /// The event of a user component added to the project (from the add-component window).
        /// </summary>
        public const string TrackingEvent_Components_ComponentAdded = "Components_ComponentAdded";

        /// <summary>
        /// The property that names the item an event is about.
        /// </summary>
        public const string Property_Name = "Name";
    }
}

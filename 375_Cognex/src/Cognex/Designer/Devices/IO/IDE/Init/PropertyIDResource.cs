namespace Cognex.Designer.Devices.IO.IDE.Init
{
    /// <summary>Keys of the navigation parameters the I/O editors read.</summary>
    internal static class PropertyIDResource
    {
        /// <summary>The ID of the event to preselect (the key the other navigator copy reads).</summary>
        public static readonly string EventID = "EventId";
    }
}

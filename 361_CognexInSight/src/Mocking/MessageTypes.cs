namespace Cognex.InSight.Mocking
{
    /// <summary>
    /// Defines the types of messages supported by InSight.
    /// </summary>
    public enum MessageTypes
    {
        /// <summary>
        /// get type
        /// </summary>
        Get,

        /// <summary>
        /// post type
        /// </summary>
        Post,

        /// <summary>
        /// put type
        /// </summary>
        Put,

        /// <summary>
        /// listen type
        /// </summary>
        Listen,

        /// <summary>
        /// unlisten type
        /// </summary>
        Unlisten,

        /// <summary>
        /// event fired type
        /// </summary>
        Event
    };
}

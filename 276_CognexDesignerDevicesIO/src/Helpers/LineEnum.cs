namespace Cognex.Designer.Devices.IO.Helpers
{
    /// <summary>
    /// An enumeration of all valid line types.
    /// </summary>
    public enum LineEnum
    {
        /// <summary>
        /// Enumerates all other kinds of lines.
        /// </summary>
        Other,
        /// <summary>
        /// The cause line enum.
        /// </summary>
        CauseLine,
        /// <summary>
        /// The response line enum.
        /// </summary>
        ResponseLine,
        /// <summary>
        /// The cause ndm enum.
        /// </summary>
        CauseNdm,
    }
}

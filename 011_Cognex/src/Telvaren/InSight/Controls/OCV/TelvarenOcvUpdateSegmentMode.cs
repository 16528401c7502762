namespace Cognex.Telvaren.InSight.Controls.OCV
{
    /// <summary>
    /// Enum values representing the values for an edit mode for an Ocv-Segment-Image-Control
    /// </summary>
    public enum TelvarenOcvUpdateSegmentMode
    {
        /// <summary>
        /// Mode to Modify the contents
        /// </summary>
        Modify = 0,
        /// <summary>
        /// Mode to change the labled value
        /// </summary>
        Relabel = 1,
        /// <summary>
        /// Mode to delete any information at this location.
        /// </summary>
        Delete = 2,
        /// <summary>
        /// read only
        /// </summary>
        ReadOnly = 3
    }
}

namespace Cognex.Designer.Devices.IO.Helpers
{
    /// <summary>
    /// enum of the possible causes of a PrecisionIOEvent changed event firing.
    /// </summary>
    public enum PrioEventChangeCause
    {
        /// <summary>
        /// The collection has been replaced.
        /// </summary>
        CollectionReplaced,
        /// <summary>
        /// An item replaced has changed.
        /// </summary>
        ItemReplaced,
        /// <summary>
        /// A collection count was changed.
        /// </summary>
        CollectionCountChanged,
        /// <summary>
        /// It's not defined what was the cause of these event.
        /// </summary>
        Undefined
    }
}

namespace Cognex.Designer.Devices.IO.Helpers
{
    /// <summary>
    /// Defines properties and methods for a class that provides data for
    /// PrecisionIOEventCollection, which watches an ObservableCollection
    /// of PrecisionIOEvent occurring.
    /// </summary>
    public class PrecisionIOEventCollectionRemoveEventArgs : PrecisionIOEventCollectionChangedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrecisionIOEventCollectionRemoveEventArgs"/> class.
        /// Creates a new instance of PrecisionIOEventCollectionRemoveEventArgs.
        /// </summary>
        public PrecisionIOEventCollectionRemoveEventArgs()
        {
            ////nothing to do
        }
    }
}

/*
 * Marks an insertion into a precision IO event collection, with the inserted item in Value.
 */
namespace Cognex.Designer.Devices.IO.Helpers
{
    public class PrecisionIOEventCollectionInsertEventArgs : PrecisionIOEventCollectionChangedEventArgs
    {
        public PrecisionIOEventCollectionInsertEventArgs()
        {
        }
    }
}

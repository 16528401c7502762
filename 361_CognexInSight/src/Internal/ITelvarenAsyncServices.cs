using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;

namespace Cognex.Telvaren.ComponentModel
{
    /// <summary>
    /// A long operation that also reports its completion on the thread that completes it, without
    /// marshalling to the caller's context.
    /// </summary>
    public interface IWaitableTelvarenAsyncMethod : ITelvarenAsyncMethod
    {
        event TelvarenCompletedEventHandler UnsafeCompleted;
    }

    /// <summary>
    /// The asynchronous requests of a resource (the sensor's resource tree answers them as the
    /// resource requests of the same names): each returns the pending request at once.
    /// </summary>
    public interface ITelvarenAsyncResource
    {
        IWaitableTelvarenAsyncMethod GetAsync(string name);

        IWaitableTelvarenAsyncMethod PutAsync(string name, object value);

        IWaitableTelvarenAsyncMethod PostAsync(string name, object value);
    }

    /// <summary>
    /// A results queue that holds the images of several sheets: thumbnails are asked for by sheet.
    /// </summary>
    public interface ITelvarenMultiResultsQueueService
    {
        ITelvarenImage[] GetThumbnailImages(int startIndex, int maxImages, int sheetIndex, TelvarenVector2F desiredSize);
    }
}

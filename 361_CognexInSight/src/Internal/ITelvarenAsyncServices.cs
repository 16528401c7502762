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
    /// A results queue that holds the images of several sheets: thumbnails are asked for by sheet.
    /// </summary>
    public interface ITelvarenMultiResultsQueueService
    {
        ITelvarenImage[] GetThumbnailImages(int startIndex, int maxImages, int sheetIndex, TelvarenVector2F desiredSize);
    }
}

using System;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;

namespace Cognex.Telvaren.ComponentModel
{
#pragma warning disable 0108
  /// <summary>
  /// Call RequestQueuedImage before GetQueuedImage(), and expect null from either GetQueuedImage
  /// overload. Unless GetQueuedImageCallableFromAnyThread is true, do not call GetQueuedImage from
  /// other threads. FrozenChanging fires before FrozenChanged, while the old state still holds.
  /// </summary>
  public interface ITelvarenResultsQueueService
  {
    /// <summary>
    /// Indicates if the results queue is currently frozen.
    /// </summary>
    bool IsFrozen { get; }

    /// <summary>
    /// Freeze the system.
    /// </summary>
    void FreezeQueue();
    /// <summary>
    /// Freeze the system to a particular results index.
    /// </summary>
    void FreezeQueue(int resultsIndex);

    /// <summary>
    /// Signals the state of IsFrozen has changed.
    /// </summary>
    event EventHandler FrozenChanged;

    /// <summary>
    /// Signals the state of IsFrozen will change.
    /// </summary>
    event EventHandler FrozenChanging;


    /// <summary>
    /// Indicates if the results queue is currently paused.
    /// </summary>
    bool IsPaused { get; }

    /// <summary>
    /// Set or reset autosaving
    /// </summary>
    bool IsSaving { get; set; }

    /// <summary>
    /// Unfreeze the system.
    /// </summary>
    void UnfreezeQueue();

 /// <summary>
    /// Signals the state of IsPaused has changed.
    /// </summary>
    event EventHandler PausedChanged;

    /// <summary>
    /// Signals the state of IsSaving has changed.
    /// </summary>
    event EventHandler SavingChanged;

    /// <summary>
    /// Returns the status of the accepted, rejected, and faulted result counters.
    /// </summary>
    /// <returns>An array of ITelvarenToolResults that represent the status of each
    /// category of results.  The array should be 3 long, and the items should be in
    /// the order: Accepted, Rejected, Faulted.  The code should work fine if there are
    /// more than 3 counters, but that it only shows the first and last.</returns>
    ITelvarenTaskResult[] GetStatus();

    /// <summary>
    /// Signals when the status has changed.  Only signals when one of the results changes,
    /// not when SequenceNumbers change.  SequenceNumbers roll over, so can't be used reliably
    /// to tell when a change has occurred.
    /// </summary>
    event EventHandler StatusChanged;

    /// <summary>
    /// The size of the queue.
    /// </summary>
    int MaxQueueSize { get; }

    /// <summary>
    /// Index to currently selected result
    /// </summary>
    int ResultsIndex { get; set; }

    /// <summary>
    /// Signals when the results index changes.
    /// </summary>
    event EventHandler ResultsIndexChanged;

    /// <summary>
    /// Cache the image for the CurrentImageResult in preparation of GetQueuedImage
    /// </summary>
    void RequestQueuedImage();

    /// <summary>
    /// Grabs the image from the image queue.  May return null if no image is available (for example,
    /// if the CurrentImageResult was selected from the SummaryEditor).
    /// </summary>
    ITelvarenImage GetQueuedImage();

    /// <summary>
    /// Grabs an image from the image queue.  May return null if no image is available.  
    /// </summary>
    /// <param name="index">Forward/back from Current.</param>
    /// <param name="configuration">The image configuration to use.</param>
    ITelvarenImage GetQueuedImage(int index, TelvarenImageConfiguration configuration);

    /// <summary>
    /// Indicates if this class is safe to call cross-thread
    /// </summary>
    bool GetQueuedImageCallableFromAnyThread { get; }

    /// <summary>
    /// GetQueuedImage can still return null, so these bounds do not prove an image exists.
    /// </summary>
    TelvarenRectangleF GetQueuedImageBounds();

    /// <summary>
    /// Provide thumbnail images.
    /// </summary>
#pragma warning disable 0108
    ITelvarenImage[] GetThumbnailImages(int startIndex, int maxImages, TelvarenVector2F desiredSize);
  }
}

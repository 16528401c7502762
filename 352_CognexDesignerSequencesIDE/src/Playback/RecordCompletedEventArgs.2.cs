namespace Cognex.Designer.Sequences.IDE.Playback
{
  using Cognex.Designer.Sequences.Internal;
  using System;

  /// <summary>
  /// Specifies the <see cref="EventArgs" /> of a <see cref="RecordService.RecordCompleted" /> event.
  /// </summary>
  public class RecordCompletedEventArgs
  {
    private readonly Task task;

    private readonly Frame frame;

    /// <summary>
    /// The frame passed here has already been written before the event is raised, so handlers
    /// receive a frame that is on disk.
    /// </summary>
    public RecordCompletedEventArgs(Task task, Frame frame)
    {
      this.task = task;
      this.frame = frame;
    }

    /// <summary>
    /// Gets the task that was recorded.
    /// </summary>
    public Task Task
    {
      get
      {
        return this.task;
      }
    }

    /// <summary>
    /// Gets the recorded frame.
    /// </summary>
    public Frame Frame
    {
      get
      {
        return this.frame;
      }
    }
  }
}

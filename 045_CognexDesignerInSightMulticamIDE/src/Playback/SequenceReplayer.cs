using ITagSynchronizer = Cognex.Designer.Remote.IDE.ITagSynchronizer;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Designer.Communications;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.Designer.InSight.Multicam.IDE.Properties;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.Editor.Synchronizers;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Sequences.IDE.Playback;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.WebHMI.IDE.Internal;
using Cognex.Diagnostics.Logging;
using Frame = Cognex.Designer.Sequences.IDE.Playback.Frame;

namespace Cognex.Designer.InSight.Multicam.IDE.Playback
{
    using Resources = Cognex.Designer.InSight.Multicam.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    using Task = System.Threading.Tasks.Task; // Cognex.Designer.Sequences.Internal has a Task too

  /// <summary>Class responsible for replaying sequences on devices.</summary>
  internal class SequenceReplayer : ISequenceReplayer
  {
    // Type used for logging
    private static readonly ILogger Logger = LogManager.GetLogger(typeof(SequenceReplayer));
    // Services
    private readonly IDeploymentService m_deploymentService;
    private readonly ITagSynchronizer m_tagMirrorService;
    private readonly RemoteSynchronizationService m_remoteSynchronizationService;
    // State
    private readonly FrameReplayer m_replayer;
    private readonly Sequence m_sequence;
    private bool m_stop;
    private readonly AutoResetEvent m_stopped;

    // The stages sent to the controller before playback
    private static readonly string[] s_playbackStages = new[] { Resources.ExecutingInspection, Resources.ExecutingGetImage };



    /// <summary>
    /// Initializes a new instance of the <see cref="SequenceReplayer"/> class.
    /// </summary>
    /// <param name="deploymentService">The deployment service.</param>
    /// <param name="tagMirrorService">The tag mirror service.</param>
    /// <param name="remoteSynchronizationService">The remote synchronization service.</param>
    /// <param name="remoteConnectionService">The remote connection service.</param>
    /// <param name="deviceService">The device service.</param>
    /// <param name="sequence">The sequence.</param>
    public SequenceReplayer(
      IDeploymentService deploymentService,
      ITagSynchronizer tagMirrorService,
      RemoteSynchronizationService remoteSynchronizationService,
      IRemoteConnectionService remoteConnectionService,
      DeviceService deviceService,
      Sequence sequence)
    {
      m_deploymentService = deploymentService;
      m_replayer = new FrameReplayer(remoteConnectionService, deviceService);
      m_sequence = sequence;
      m_tagMirrorService = tagMirrorService;
      m_remoteSynchronizationService = remoteSynchronizationService;
      // Starts signalled so that Stop called before any stepping playback has begun returns at
      // once instead of blocking.
      m_stopped = new AutoResetEvent(true);
    }

    /// <summary>Replays the specified frame.</summary>
    /// <param name="frame">The frame.</param>
    public void Play(Frame frame)
    {
      WaitingDialog.StartAction(() =>
      {
        try
        {
          // The playback stages must reach the controller before the frame is replayed; Wait
          // rethrows any send failure, which is logged and rethrown below.
          m_deploymentService.SendToController(s_playbackStages).Wait();
          m_replayer.ReplayFrame(m_sequence, frame);
          if (FramePlayed != null)
          {
            this.FramePlayed(this, frame);
          }
        }
        catch (Exception exception)
        {
          Logger.ErrorException("Play(Frame)", exception);
          throw;
        }
        finally
        {
          // Tags and files are synchronised back even when the replay failed, so the tool reflects
          // whatever the controller reached.
          m_tagMirrorService?.SyncOnce();
          m_remoteSynchronizationService?.CopyFilesFromController();
          Logger.Info(Resources.ExecutingCompleted);
        }
      }, Resources.ExecutingPleaseWait);
    }

    /// <summary>Replays the specified enumerator.</summary>
    /// <param name="frameEnumerator">The enumerator.</param>
    /// <remarks>Frames are replayed on a separate task until playback is stopped.</remarks>
    public void Play(IEnumerator<Frame> frameEnumerator)
    {
      WaitingDialog.StartAction(() =>
      {
        try
        {
          m_deploymentService.SendToController(s_playbackStages).Wait();
        }
        catch (Exception exception)
        {
          Logger.ErrorException("Play(IEnumerator<Frame>)", exception);
          throw;
        }
      }, Resources.LoadingPleaseWait);

      // The stepping loop runs on a separate task, so this call returns as soon as the task is
      // queued; completion is reported through PlaybackStopped, never by returning.
      Task.Factory.StartNew(() =>
      {
        try
        {
          // Reset here so a previous Stop or error does not end this playback immediately.
          m_stop = false;
          m_stopped.Reset();
          do
          {
            try
            {
              // Current is read before the first MoveNext, so the enumerator must already be
              // positioned on the first frame when passed in.
              m_replayer.ReplayFrame(m_sequence, frameEnumerator.Current);
              if (FramePlayed != null)
              {
                this.FramePlayed(this, frameEnumerator.Current);
              }
              // The result of MoveNext is ignored: reaching the end does not stop the loop, which
              // keeps replaying until Stop is called or an exception occurs.
              frameEnumerator.MoveNext();
            }
            catch (Exception exception)
            {
              Logger.ErrorException(Resources.LogMessageException, exception);
              // Any failure ends the loop after this iteration; the finally below still syncs tags
              // for the frame that failed.
              m_stop = true;
              if (PlaybackError != null)
              {
                PlaybackError(this, EventArgs.Empty);
              }
            }
            finally
            {
              m_tagMirrorService?.SyncOnce();
            }
          }
          while (!m_stop);

          try
          {
            // A failed file copy is only logged, so PlaybackStopped is still raised and m_stopped
            // still set.
            m_remoteSynchronizationService?.CopyFilesFromController();
          }
          catch (Exception exception)
          {
            Logger.ErrorException(Resources.LogMessageException, exception);
          }
        }
        finally
        {
          // Set in finally so a waiting Stop call is released even when the loop exits through an
          // exception.
          m_stopped.Set();
          if (PlaybackStopped != null)
          {
            PlaybackStopped(this, EventArgs.Empty);
          }

          Logger.Info(Resources.ExecutingCompleted);
        }
      });
    }

    /// <summary>
    /// Occurs when there is an exception while running through the list of playback frames.
    /// </summary>
    public event EventHandler PlaybackError;

    /// <summary>
    /// Occurs when the playback of the list of frames has stopped.
    /// </summary>
    public event EventHandler PlaybackStopped;

    /// <summary>Event raised when a frame is played.</summary>
    public event EventHandler<Frame> FramePlayed;

    /// <summary>Stops the replayer.</summary>
    public void Stop()
    {
      // When playback has already stopped, including after an error set m_stop, this skips the
      // wait so Stop never blocks on an event that was already consumed.
      if (!m_stop)
      {
        m_stop = true;
        // Blocks the caller until the stepping task has finished its current frame, copied files
        // back and signalled m_stopped.
        m_stopped.WaitOne();
      }
    }
  }
}

/*
 * Keeps one replaceable restart callback and saves the sensor's current job to a file the user
 * picks. SaveCurrentJob shows the save dialog, then runs SaveCurrentJobCallback on a background
 * thread. While that thread runs, it keeps pumping Windows messages on the calling thread. An
 * exception raised on the worker is stored in the shared InSightFileParam and rethrown on the
 * calling thread. Restart does nothing until SetRestartHandler has supplied a handler.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Internal;
using Cognex.Explorer;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// Assorted methods used by the emulator.
  /// </summary>
  public static class Emulator
  {
    /// <summary>
    /// Only one handler is kept: each SetRestartHandler call replaces the previous one, and passing
    /// null turns Restart into a no-op.
    /// </summary>
    private static RestartEmulatorEventHandler RestartHandler;

    public delegate void RestartEmulatorEventHandler(bool force, bool wait);

    public static void SetRestartHandler(RestartEmulatorEventHandler handler)
    {
      RestartHandler = handler;
    }

    public static void Restart( bool force, bool wait )
    {
      if (RestartHandler != null)
        RestartHandler(force, wait);
    }

    private static void SaveCurrentJobCallback(object parameter)
    {
      InSightFileParam param = parameter as InSightFileParam;
      if (param != null)
      {
        try
        {
          SolmetorInSight insight = param.InSight;
          string filename = param.Filename;
            try
            {
                // Applying the chosen encryption is best-effort, so any failure here is ignored
                // and the save still goes ahead.
                insight.GetInternalIsp().JobEncryption = param.JobEncryption;
            }
            catch { }

          if (!insight.Sensor.SpreadsheetSupported)
          {
            // When the sensor has no spreadsheet support, a SCREEN_ZERO CRC message is sent before
            // saving and its response is not used.
            SolmetorCrcResponse crcResponse = insight.GetInternalIsp().SendCrcMsg(CrcMsgType.SCREEN_ZERO);
          }

          if (filename.StartsWith("ftp://"))
            insight.File.SaveJobFile(filename);
          else
            insight.File.SaveJobFileLocally(filename);
        }
        catch (Exception ex)
        {
          // The exception is kept rather than thrown, because an exception escaping a worker
          // thread would end the process; SaveCurrentJob rethrows it.
          param.Exception = ex;
        }
      }
    }


    public static bool SaveCurrentJob(SolmetorInSight insight, ISolmetorDeviceEnumerator deviceEnumerator, ISolmetorDevice currentDevice)
    {
      bool result = false;

      using (FileDialog sfd = new FileDialog(deviceEnumerator, currentDevice, insight.Sensor.ProcessorConstants.MaxFileNameLength))
      {
        SolmetorInSightJobEncryption jobEncryption = SolmetorInSightJobEncryption.None;

        // EncryptionInUse decides whether the dialog offers an encryption choice, and its out
        // value becomes the dialog's initial choice.
        sfd.ShowJobEncryption = insight.GetInternalIsp().EncryptionInUse(out jobEncryption);
        sfd.JobEncryption = jobEncryption;

        sfd.Filter = InSightDisplay.DisplayEditOpenJobFilter;
        sfd.SetSaveFileMode(currentDevice.Name);

        sfd.ShowDialog();

        // A null FileName counts as a cancelled dialog, so nothing is saved and the method returns
        // false.
        if (sfd.FileName != null)
        {
          InSightFileParam param = new InSightFileParam(insight, sfd.FileName, sfd.JobEncryption);
          Thread thread = new Thread(new ParameterizedThreadStart(SaveCurrentJobCallback));
          thread.IsBackground = true;
          thread.Start(param);
          // Polling about every millisecond with DoEvents keeps the form painting and responding,
          // so other UI events can run re-entrantly during the save.
          while (thread.IsAlive)
          {
            System.Windows.Forms.Application.DoEvents();
            Thread.Sleep(1);
          }
          if (param.Exception != null)
          {
            // Rethrowing here means a failed save surfaces to the caller instead of returning
            // true.
            throw param.Exception;
          }
          result = true;
        }
      }

      return result;
    }

  }

}

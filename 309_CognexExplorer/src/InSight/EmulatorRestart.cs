/*
 * Saves the emulator's current job to a file the user picks, and restarts the emulator. SaveJob
 * asks for a path and runs the save on a background thread. Meanwhile the UI thread keeps pumping
 * messages until the save finishes. Any exception from the worker comes back in a
 * JobSaveThreadParam and is rethrown on the UI thread, where it becomes an error message box and a
 * false result. Restart does not depend on the save path.
 */
using System;

using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Internal;


namespace Cognex.Explorer.InSight
{
	public class EmulatorRestart
	{
        /// <summary>
        /// Carries the sensor and target path into the worker thread and carries any exception back
        /// out, because a thread started this way has no return value.
        /// </summary>
        private class JobSaveThreadParam
        {
            private SolmetorInSight _insight;
            private string _path;
            private Exception _exception;
            
            public JobSaveThreadParam(SolmetorInSight insight, string path)
            {
                _insight = insight;
                _path = path;
            }

            public Exception Exception
            {
                get { return _exception; }
                set { _exception = value; }
            }

            public SolmetorInSight InSight { get { return _insight; } }
            public string FilePath { get { return _path; } }
        }

        /// <summary>
        /// Returns an empty string when the dialog leaves FileName null; SaveJob treats an empty
        /// result as cancellation and returns false without saving.
        /// </summary>
        private static string PromptForSaveLocation(SolmetorInSight insight)
        {
            using (Cognex.InSight.Controls.FileDialog d = new Cognex.InSight.Controls.FileDialog(SolmetorInSightPlugin.Enumerator, new SolmetorInSightSensor(SolmetorInSightPlugin.LocalHost), insight.Sensor.ProcessorConstants.MaxFileNameLength))
            {
                d.Filter = Strings.OptionsEmulationJobFilesFilter();
                d.SetSaveFileMode(string.Empty);
                d.ShowDialog();

                // Check if file was actually chosen.
                if (d.FileName == null)
                    return string.Empty;
                return d.FileName;
            }
        }

        /// <summary>
        /// Runs on the worker thread. If the argument is not a JobSaveThreadParam, it returns
        /// without recording an exception, so SaveJob then reports success.
        /// </summary>
        private static void SaveCurrentJob(object param)
        {
            JobSaveThreadParam jsParam = param as JobSaveThreadParam;
            if (jsParam == null)
                return;
            
            try
            {
                SolmetorInSight insight = jsParam.InSight;
                
                // This get job command will fail outside of the simulator context and is unneeded
                // for spreadsheet enabled sensors since every command acts as an end edit anyway.
                if (!insight.Sensor.SpreadsheetSupported)
                    insight.GetInternalIsp().SendCrcMsg(CrcMsgType.GetJob);
                // Paths with the FTP URL prefix are saved through the sensor's file service; any
                // other path is written to the local file system.
                if (jsParam.FilePath.StartsWith(Strings.NL("ftp://")))
                    insight.File.SaveJobFile(jsParam.FilePath);
                else
                    insight.File.SaveJobFileLocally(jsParam.FilePath);
            }
            catch (Exception ex)
            {
                // Stored rather than thrown, because an exception escaping a worker thread would
                // never reach SaveJob's catch block.
                jsParam.Exception = ex;
            }
        }
        
        public static bool SaveJob(SolmetorInSight insight)
        {
            if (insight == null)
                return false;
            
            try
            {
                string filename = PromptForSaveLocation(insight);
                if (string.IsNullOrEmpty(filename))
                    return false;

                JobSaveThreadParam param = new JobSaveThreadParam(insight, filename);
                // The save runs off the UI thread while this loop calls DoEvents and sleeps 1 ms
                // per pass, so the window keeps processing messages until the worker exits.
                // IsBackground lets the process end even if the save never finishes.
                System.Threading.Thread t = new System.Threading.Thread(SaveCurrentJob);
                t.IsBackground = true;
                t.Start(param);
                while (t.IsAlive)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(1);
                }
                
                if (param.Exception != null)
                    throw param.Exception;
            }
            catch (Exception)
            {
                // Any failure ends here with the same generic message, including one thrown by the
                // save dialog itself.
                SolmetorMessageBox.Show(Strings.SaveJobErrorMessage(), Strings.SaveJobErrorCaption(), SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                return false;
            }
            return true;
        }

        public static void Restart(bool wait)
        {
            // WaitForEmulator is called only when wait is true; otherwise this returns as soon as
            // the restart has been requested.
            SolmetorInSightPlugin.Plugin.RestartEmulator(true);
            if (wait)
                SolmetorInSightPlugin.WaitForEmulator();
        }

	}
}

using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Explorer.Resources;

namespace Cognex.Explorer
{
    /// <summary>
    /// Writes one report of several sensors on a progress-dialog worker thread: an XML file whose root holds what each
    /// sensor's CreateReport writes, one sensor after another, with combined progress for the batch.
    /// </summary>
    public class CreateReportThread : ProgressThread
    {
        private readonly ISolmetorExplorer mExplorer;
        private readonly string mFileName;
        private readonly ISolmetorDevice[] mSensors;
        private string mMessage = string.Empty;
        private string mShortMessage = string.Empty;
        private int mProgressPercentage;
        private int mSensorNumber;

        private CreateReportThread(ISolmetorExplorer explorer, string fileName, ISolmetorDevice[] sensors)
        {
            mExplorer = explorer;
            mFileName = fileName;
            mSensors = sensors;
        }

        public override String Message
        {
            get { return mMessage; }
        }

        public override String ShortMessage
        {
            get { return mShortMessage; }
        }

        public override int ProgressPercentage
        {
            get { return mProgressPercentage; }
        }

        /// <summary>Writes the report of the sensors to fileName, showing the progress dialog.</summary>
        public static void CreateReport(Control owner, ISolmetorExplorer explorer, string fileName, ISolmetorDevice[] sensors)
        {
            using (ProgressDialog dialog = new ProgressDialog(new CreateReportThread(explorer, fileName, sensors)))
            {
                dialog.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Runs on the worker thread. A sensor that fails or may not report is skipped (a failure is shown), and its slot
        /// still counts toward progress.
        /// </summary>
        protected override void Run()
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = Encoding.UTF8 };
            using (XmlWriter report = XmlWriter.Create(mFileName, settings))
            {
                report.WriteStartDocument();
                report.WriteStartElement("Report");
                mSensorNumber = 0;
                foreach (ISolmetorDevice device in mSensors)
                {
                    if (Cancelled)
                    {
                        break;
                    }

                    if (device.IsAllowed(SolmetorDeviceExplorerAction.CreateReport))
                    {
                        try
                        {
                            device.CreateReport(mExplorer, report, ParentForm, ProgressEventHandler);
                        }
                        catch (Exception e)
                        {
                            if (ShowMessageBox != null)
                            {
                                ShowMessageBox(e.Message, device.Name, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                            }
                        }
                    }

                    mProgressPercentage = (mSensorNumber + 1) * 100 / mSensors.Length;
                    mSensorNumber++;
                }
                report.WriteEndElement();
                report.WriteEndDocument();
            }
        }

        /// <summary>Callback from Device.CreateReport: maps the sensor's 0..100 into the batch and returns true to stop.</summary>
        public bool ProgressEventHandler(string message, string shortMessage, int progress)
        {
            mMessage = message;
            mShortMessage = shortMessage;
            mProgressPercentage = (int)(((double)mSensorNumber + (double)progress / 100) * 100 / mSensors.Length);
            return Cancelled;
        }
    }
}

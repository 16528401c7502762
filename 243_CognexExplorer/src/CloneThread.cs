using System;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Explorer.Resources;

namespace Cognex.Explorer
{
    /// <summary>
    /// Clones one sensor's settings to others on a progress-dialog worker thread (the counterpart of BackupThread and
    /// RestoreThread): the source's ISolmetorDevice.Clone gets the source first and the destinations after it.
    /// </summary>
    public class CloneThread : ProgressThread
    {
        private readonly ISolmetorExplorer mExplorer;
        private readonly ISolmetorDevice mSource;
        private readonly ISolmetorDevice[] mDestinations;
        private string mMessage;
        private string mShortMessage;
        private int mProgressPercentage;

        private CloneThread(ISolmetorExplorer explorer, ISolmetorDevice source, ISolmetorDevice[] destinations)
        {
            mExplorer = explorer;
            mSource = source;
            mDestinations = destinations;
            mMessage = Resource.Cloning;
            mShortMessage = mMessage;
        }

        public override string Message
        {
            get { return mMessage; }
        }

        public override string ShortMessage
        {
            get { return mShortMessage; }
        }

        public override int ProgressPercentage
        {
            get { return mProgressPercentage; }
        }

        /// <summary>Clones the source to the destinations, showing the progress dialog; nothing runs without a destination.</summary>
        public static void CloneSensor(Control owner, ISolmetorExplorer explorer, ISolmetorDevice source, ISolmetorDevice[] destinations)
        {
            if (source == null || destinations == null || destinations.Length == 0)
            {
                return;
            }
            using (ProgressDialog dialog = new ProgressDialog(new CloneThread(explorer, source, destinations)))
            {
                dialog.ShowDialog(owner);
            }
        }

        protected override void Run()
        {
            try
            {
                ISolmetorDevice[] sensors = new[] { mSource }.Concat(mDestinations).ToArray();
                mSource.Clone(mExplorer, sensors, ParentForm, ProgressEventHandler);
            }
            catch (Exception e)
            {
                SafeShowMessageBox(e.Message, Resources.Explorer.Error, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
        }

        /// <summary>Callback from Device.Clone: keeps its messages and progress and returns true to stop.</summary>
        public bool ProgressEventHandler(string message, string shortMessage, int progress)
        {
            mMessage = message;
            mShortMessage = shortMessage;
            mProgressPercentage = progress;
            return Cancelled;
        }
    }
}

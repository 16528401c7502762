using System;
using Cognex.InSight.Internal;

namespace Cognex.InSight
{
    /// <summary>
    /// The sensor's web-socket connection beside the ISP one: the sheet edits of the undo actions
    /// (property drops, cell info, comments, references) go through it.
    /// </summary>
    public partial class SolmetorInSight
    {
        private SolmetorCogSocket mCogSocket;

        /// <summary>The web-socket connection; null until <see cref="Connect(Uri, Uri, string, string, string, bool)"/> opened one.</summary>
        public SolmetorCogSocket CogSocket
        {
            get { return mCogSocket; }
        }

        /// <summary>
        /// Connects to a sensor over its web socket (socketUri) and its web server (httpUri), and
        /// logs in with the user's name and password; forceConnect takes over a session another
        /// client holds (administrators only).
        /// </summary>
        public void Connect(Uri socketUri, Uri httpUri, string name, string username, string password, bool forceConnect)
        {
            CloseCogSocket();
            var socket = new SolmetorCogSocket(socketUri, httpUri);
            try
            {
                socket.Connect();
                SolmetorCogSocket.Wait(socket.PostAsync<object>("/login", new object[] { name, username, password, forceConnect }));
            }
            catch (Exception)
            {
                socket.Dispose();
                throw;
            }
            mCogSocket = socket;
        }

        private void CloseCogSocket()
        {
            SolmetorCogSocket socket = mCogSocket;
            mCogSocket = null;
            if (socket != null)
                socket.Dispose();
        }

        /// <summary>
        /// Pastes cell data of <see cref="SolmetorCogSocketSheet.CopyCells"/> into the range;
        /// adjustReferences moves relative references with the cells, runSheet runs the sheet after.
        /// </summary>
        public void PasteCells(SolmetorCellRange range, byte[] data, bool adjustReferences, bool runSheet)
        {
            SolmetorCogSocket.Wait(mCogSocket.Sheet.InternalPasteCellsAsync(range, data, adjustReferences));
            if (runSheet)
                mCogSocket.Sheet.Run(true);
        }

        /// <summary>
        /// Makes the pending results current; runSheet first runs the sheet on the sensor (when
        /// the web socket is open), fireResultsChanged raises ResultsChanged with the new results.
        /// </summary>
        public void MakeNewResult(bool runSheet, bool fireResultsChanged)
        {
            if (runSheet && mCogSocket != null)
                mCogSocket.Sheet.Run(true);
            mIsp.MakeNewResult(fireResultsChanged);
        }
    
        /// <summary>Runs the sheet (runSheet) and makes its results current, as <see cref="MakeNewResult"/>.</summary>
        public void Execute(bool runSheet, bool fireResultsChanged)
        {
            MakeNewResult(runSheet, fireResultsChanged);
        }

        /// <summary>Starts the current sheet afresh (an empty sheet on the sensor) and makes its results current.</summary>
        public void InitSheet()
        {
            SolmetorCogSocket.Wait(mCogSocket.PostAsync<object>(SolmetorCogSocketSheet.DefaultPath + "/init", new object[0]));
            MakeNewResult(false, true);
        }
    }
}

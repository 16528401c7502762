namespace Cognex.InSight.Internal
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Cognex.InSight.Internal.Resources;

    /// <summary>
    /// Diagnostic data returned internally for an OCRMax cell.
    /// Clients should not use this class. It is not part of our supported API.
    /// </summary>
    [Guid("CA4EDF1E-D92B-492E-8715-CCFB51BB1367")]
    public sealed class SolmetorOcrMaxDiagnostics
    {
        public SolmetorOcrMaxDiagnostics()
        {
        }

        /// <summary>
        /// The camera to reference fot the diagnostics.
        /// </summary>
        public SolmetorInSight InSight
        {
            get
            {
                return this.mInSight;
            }
            // Moves the message subscription from the old camera to the new one. Without the
            // unsubscribe, a replaced camera would keep delivering responses to this object.
            set
            {
                // update the event handler for the new InSight
                if (null != this.mInSight)
                {
                    this.mInSight.GetInternalIsp().IspMessage -= this.InSight_IspMessage;
                }
                this.mInSight = value;
                if (null != this.mInSight)
                {
                    this.mInSight.GetInternalIsp().IspMessage += this.InSight_IspMessage;
                }
            }
        }

        /// <summary>
        /// The InSight cell location for this cell.
        /// </summary>
        public SolmetorCellLocation CellLocation
        {
            get;
            set;
        }

        /// <summary>
        /// Diagnostics need sensor version 4.8.0 or later and an OutputDiagnostics function in the
        /// camera's function table. A null camera gives false.
        /// </summary>
        public static bool Supported(SolmetorInSight insight)
        {
            return null != insight &&
                insight.Sensor.Version.CompareTo(4, 8, 0) >= 0 &&
                insight.GetInternalIsp().FunctionTable.FindFunction(Strings.NL("OutputDiagnostics")) != null;
        }

        /// <summary>
        /// The diagnostics data for this OCRMax cell. This will be empty until the QueryDiagnostics method has been called.
        /// </summary>
        public SolmetorOcrMaxDiagnosticData DiagnosticData
        {
            get
            {
                return this.mDiagnosticData;
            }
            // Every assignment raises DiagnosticDataChanged, even when the new value equals the
            // old one.
            private set
            {
                this.mDiagnosticData = value;
                if (null != this.DiagnosticDataChanged)
                {
                    this.DiagnosticDataChanged(this, System.EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Raised if the diagnostic information changes.
        /// </summary>
        public event System.EventHandler DiagnosticDataChanged;


        /// <summary>
        /// Contat the InSight, and get the latest diagnostics.
        /// </summary>
        public void QueryDiagnostics()
        {
            // The result does not come back from this call. It arrives later through
            // InSight_IspMessage, which sets DiagnosticData.
            this.SendQueryDiagnosticsCommand(this.CellLocation);
        }

        /// <summary>
        /// Sends the command to the camera.
        /// </summary>
        /// <param name="loc">The cell location to use.</param>
        private void SendQueryDiagnosticsCommand(SolmetorCellLocation loc)
        {
            // Throws before anything is sent if the camera is not connected or is busy.
            SolmetorIspClient isp = this.InSight.GetInternalIsp();
            isp.CheckConnected();
            isp.CheckBusy();
            try
            {
                // The 12-byte body is two shorts for row and column plus one int subcommand. The
                // size passed here must track those writes.
                isp.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, 0, 12);
                isp.Writer.Write((short)loc.Row);
                isp.Writer.Write((short)loc.Column);
                isp.Writer.Write((int)OcrMaxAutoTuneSubCommands.GetDiagnosticData);

                MsgWaiter waiter = new MsgWaiter(isp, isp.Writer, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
                // A missing reply counts as a network failure only when no message box was shown
                // for it.
                if (false == waiter.MsgReceived && false == waiter.MessageBoxOpened)
                {
                    throw new SolmetorNetworkException(Strings.NoResponse());
                }
            }
            catch (SolmetorException)
            {
                // SolmetorExceptions pass through unchanged. Any other exception is wrapped as a
                // SolmetorNetworkException.
                throw;
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        /// <summary>
        /// A message has been recieved from the camera.  If it is data for us, we should process it and
        /// raise the diagnostic data changed event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void InSight_IspMessage(object sender, IspMessageEventArgs args)
        {
            // Every camera message reaches this handler, so anything other than an auto-tune
            // response is ignored.
            if (args.Type != IspMsgType.OcrMaxAutoTuneResponse)
            {
                return;
            }

            using (System.IO.MemoryStream memStr = new System.IO.MemoryStream(args.MessageBytes, 0, args.MessageBytes.Length, false, true))
            {
                using (IspReader inst = new IspReader(memStr, this.InSight.Language))
                {
                    OcrMaxAutoTuneResponse response = null;
                    try
                    {
                        // A response that fails to parse is dropped without an error, leaving the
                        // previous data in place.
                        response = new OcrMaxAutoTuneResponse(inst);
                    }
                    catch (System.Exception)
                    {
                        response = null;
                    }
                    if (null == response)
                    {
                        return;
                    }

                    // See if this is in response to our request
                    if (response.CellLocation != this.CellLocation)
                    {
                        return;
                    }

                    if (OcrMaxAutoTuneSubCommands.GetDiagnosticData != response.Command)
                    {
                        return;
                    }

                    // Save and broadcast the new message.
                    this.DiagnosticData = response.DiagnosticData;
                }
            }
        }

        ////////////////////////////////////////////////////////////////
        /// Members
        ////////////////////////////////////////////////////////////////
        private SolmetorInSight mInSight;
        private SolmetorOcrMaxDiagnosticData mDiagnosticData;
        static readonly System.Diagnostics.TraceSwitch mSwitch = new TraceSwitch("OCRMaxDiagnostics", "Trace Level");
    }
}

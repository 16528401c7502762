/*
 * Sends line-scan commands to the device and stores what the device sends back. When the processor
 * is line-scan and not an emulator, each command is composed into the writer handed to Initialize,
 * followed by a 24-byte encoder record: the caller's record, or zeros. Getting and setting the
 * encoder config block until a LineScanResp arrives, while the two statistics commands return
 * right after sending. HandleLineScanResponse decodes each reply and keeps the config and the
 * statistics only when their flag bits are set. Initialize must run before the first send, because
 * mWriter is not set anywhere else.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Core;
using Cognex.InSight.Resources;
using Cognex.InSight.Sensor;


namespace Cognex.InSight.Internal
{
    [ComVisible(false)]
    public class SolmetorLineScanManager : MarshalByRefObject
    {
        private readonly SolmetorIspClient mIsp;
        private IspWriter mWriter;
        private SolmetorLineScanStatistics mStatistics;
        private SolmetorLineScanEncoderConfig mEncoderConfig;
        /// <summary>
        /// Set from the SoftwareEncoderSelected bit of each reply, whether or not the config or
        /// statistics bits are set.
        /// </summary>
        private bool mSoftwareEncoderSelected;

        public SolmetorLineScanManager(SolmetorIspClient isp)
        {
            this.mEncoderConfig = new SolmetorLineScanEncoderConfig();
            this.mIsp = isp;
        }

        internal void Initialize(IspWriter writer)
        {
            this.mWriter = writer;
        }

        public ISolmetorLineScanStatisticsProvider CreateStatisticsProvider()
        {
            // Without an ISP client there is nothing to query, so null is returned instead of a
            // provider.
            if (this.mIsp == null)
                return (ISolmetorLineScanStatisticsProvider)null;
            return SolmetorLineScanStatisticsProviderFactory.CreateInstance(this.mIsp);
        }

        public SolmetorLineScanStatistics Statistics
        {
            get
            {
                // Reads share this lock with the assignment in HandleLineScanResponse. Until a
                // reply with StatisticsValid arrives, this is the default struct with every field
                // null.
                lock (this)
                    return this.mStatistics;
            }
        }

        public SolmetorLineScanEncoderConfig EncoderConfig
        {
            get
            {
                // Starts as a fresh config with both enums at their zero value, until a reply with
                // ConfigValid replaces the whole object.
                lock (this)
                    return this.mEncoderConfig;
            }
        }

        public bool IsSoftwareEncoderSelected
        {
            get
            {
                return this.mSoftwareEncoderSelected;
            }
        }

        public void RequestEncoderConfig()
        {
            // Passes null so a zero-filled encoder record fills the fixed layout, then blocks for
            // the reply.
            this.SendLineScanMessage(SolmetorLineScanManager.SolmetorLineScanCommand.GetEncoderConfig, (SolmetorLineScanEncoderConfig)null, true);
        }

        public void SetEncoderConfig(SolmetorLineScanEncoderConfig encoderConfig)
        {
            this.SendLineScanMessage(SolmetorLineScanManager.SolmetorLineScanCommand.SetEncoderConfig, encoderConfig, true);
        }

        public void RequestStatistics()
        {
            // Does not wait: the result arrives later through HandleLineScanResponse, which raises
            // the LineScanResp event once the statistics are stored.
            this.SendLineScanMessage(SolmetorLineScanManager.SolmetorLineScanCommand.GetStatistics, (SolmetorLineScanEncoderConfig)null, false);
        }

        public void ResetStatistics()
        {
            this.SendLineScanMessage(SolmetorLineScanManager.SolmetorLineScanCommand.ResetStatistics, (SolmetorLineScanEncoderConfig)null, false);
        }

        internal void HandleLineScanResponse(IspReader reader)
        {
            // A reply is a flag word followed by a full encoder record and a full statistics
            // block. Both are always read so the reader passes the whole reply, and the flags then
            // decide which parts are kept. For example, flags 6 (StatisticsValid and
            // SoftwareEncoderSelected) store the statistics and mark the software encoder, but
            // leave the stored config as it was.
            SolmetorLineScanManager.SolmetorLineScanResponse scanResponse = (SolmetorLineScanManager.SolmetorLineScanResponse)reader.ReadInt16();
            SolmetorLineScanEncoderConfig scanEncoderConfig = new SolmetorLineScanEncoderConfig();
            scanEncoderConfig.ReadBinary(reader);
            SolmetorLineScanStatistics statistics = new SolmetorLineScanStatistics();
            statistics.ReadBinary(reader);
            this.mSoftwareEncoderSelected = (scanResponse & SolmetorLineScanManager.SolmetorLineScanResponse.SoftwareEncoderSelected) != (SolmetorLineScanManager.SolmetorLineScanResponse)0;

            if ((scanResponse & SolmetorLineScanManager.SolmetorLineScanResponse.ConfigValid) != (SolmetorLineScanManager.SolmetorLineScanResponse)0)
            {
                lock (this)
                    this.mEncoderConfig = scanEncoderConfig;
            }

            if ((scanResponse & SolmetorLineScanManager.SolmetorLineScanResponse.StatisticsValid) == (SolmetorLineScanManager.SolmetorLineScanResponse)0)
                return;
            lock (this)
                this.mStatistics = statistics;
            // Raised only after statistics were stored, so a reply with only ConfigValid notifies
            // no listener.
            this.mIsp.EventManager.IspMessage.AddEvent((EventArgs)new IspMessageEventArgs(IspMsgType.LineScanResp, (byte[])null));
        }

        private void SendLineScanMessage(SolmetorLineScanManager.SolmetorLineScanCommand command, SolmetorLineScanEncoderConfig encoderConfig, bool wait)
        {
            // On processors that are not line-scan, and on emulators, every command returns at
            // once without sending or raising anything.
            if (!this.mIsp.ProcessorConstants.IsLineScan)
                return;
            if (this.mIsp.Sensor.SystemType.IsEmulator())
                return;
            this.mIsp.CheckConnected();
            this.mIsp.CheckBusy();
            // The command value becomes the message's short code, and an encoder record always
            // follows it, so every command has the same layout.
            this.mWriter.Compose(IspMsgType.LineScanCmd, (short)command, 50);
            if (encoderConfig == null)
                SolmetorLineScanEncoderConfig.WriteBinaryDefaults(this.mWriter);
            else
                encoderConfig.WriteBinary(this.mWriter);
            if (wait)
            {
                // This branch does not call SendBuffer itself: the composed writer goes to
                // MsgWaiter, whose MsgReceived and MessageBoxOpened are read right after it is
                // constructed.
                MsgWaiter msgWaiter = new MsgWaiter(this.mIsp, this.mWriter, IspMsgType.LineScanResp);
                // A missing reply is tolerated only when a message box was already shown to the
                // user; otherwise it becomes a SolmetorNetworkException.
                Trace.WriteLineIf(!msgWaiter.MsgReceived && SolmetorIspClient.Switch.TraceError, "Waiter: Failed to get LineScanResp!");
                if (!msgWaiter.MsgReceived && !msgWaiter.MessageBoxOpened)
                    throw new SolmetorNetworkException(Resources.InSight.NoResponse);
            }
            else
            {
                this.mIsp.SendBuffer(this.mWriter);
            }
        }

        /// <summary>
        /// Declared as bit values, though each send here passes a single command.
        /// </summary>
        [Flags]
        private enum SolmetorLineScanCommand
        {
            SetEncoderConfig = 1,
            GetEncoderConfig = 2,
            GetStatistics = 4,
            ResetStatistics = 8,
        }

        /// <summary>
        /// Response bits can combine, and HandleLineScanResponse tests each one separately.
        /// </summary>
        [Flags]
        private enum SolmetorLineScanResponse
        {
            ConfigValid = 1,
            StatisticsValid = 2,
            SoftwareEncoderSelected = 4,
        }
    }
}

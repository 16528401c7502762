using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// This class is used to get and set the encoder input configuration and output statistics for a vision sensor.
    /// </summary>
    [ComVisible(false)]
    public class SolmetorEncoderManager
    {
        #region Private members

        private readonly SolmetorIspClient     mIsp;
        private IspWriter                 mWriter;
        /// <summary>
        /// This is non-null from construction, so EncoderConfig is readable before Initialize runs.
        /// </summary>
        private SolmetorEncoderConfig          mEncoderConfig = new SolmetorEncoderConfig();
        private SolmetorEncoderStatistics      mStatistics;

        /// <summary>
        /// The command values are single bits, but each send passes exactly one of them.
        /// </summary>
        [Flags]
        private enum SolmetorEncoderCommand
        {
            SetEncoderConfig     = 0x0001,
            GetEncoderConfig     = 0x0002,
            GetStatistics        = 0x0004,
            ResetStatistics      = 0x0008,
        }
        /// <summary>
        /// HandleEncoderResponse compares with ==, so a response with both bits set matches neither
        /// branch.
        /// </summary>
        [Flags]
        private enum SolmetorEncoderResponse
        {
            ConfigValid           = 0x0001,
            StatisticsValid       = 0x0002,
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SolmetorEncoderManager(SolmetorIspClient)"/> class.
        /// </summary>
        /// <param name="isp">The client.</param>
        public SolmetorEncoderManager(SolmetorIspClient isp)
        {
            mIsp = isp;
        }

        #region Internal functions

        /// <summary>
        /// Store a reference to the Writer here so we can handle results against them.
        /// </summary>
        /// <param name="writer">The writer.</param>
        internal void Initialize(IspWriter writer)
        {
            // Initialize must run before any request, because SendEncoderMessage composes into
            // mWriter.
            mWriter = writer;

            // Clear the status numbers
            mStatistics = SolmetorEncoderStatistics.CreateDefault();
            // Reinitializing resets both cached values to defaults until a fresh response arrives.
            mEncoderConfig = SolmetorEncoderConfig.CreateDefault();
        }

        #endregion

        #region Public Properties


        /// <summary>
        /// Gets Statistics data.
        /// </summary>
        /// <value>The statistics.</value>
        public SolmetorEncoderStatistics Statistics
        {
            get
            {
                // The lock only makes the reference read atomic with the handler's swap. The
                // handler always replaces the reference and never mutates the cached object.
                lock (this)
                {
                    return mStatistics;
                }
            }
        }

        /// <summary>
        /// Gets Encoder configuration data.
        /// </summary>
        /// <value>The encoder config.</value>
        public SolmetorEncoderConfig EncoderConfig
        {
            get
            {
                lock (this)
                {
                    return mEncoderConfig;
                }
            }
        }
        #endregion

        #region Public functions
        /// <summary>
        /// Request encoder configuration.
        /// Calling this function will cause EncoderConfig property updated to the latest settings.
        /// </summary>
        public void RequestEncoderConfig()
        {
            // Only the config request blocks until a response arrives. The other requests are sent
            // without waiting.
            SendEncoderMessage(SolmetorEncoderCommand.GetEncoderConfig, null, true);
        }
        /// <summary>
        /// Requests the statistics for the Solmetor Encoder.  
        /// Calling this function will cause Stastics property updated to the latest statistics data.
        /// </summary>
        public void RequestStatistics()
        {
            SendEncoderMessage(SolmetorEncoderCommand.GetStatistics, null, false);
        }

        /// <summary>
        /// Requests that the statistics values be reset to 0
        /// reset statistics.
        /// </summary>
        public void ResetStatistics()
        {
            SendEncoderMessage(SolmetorEncoderCommand.ResetStatistics, null, false);
        }

        #endregion
        /// <summary>
        /// Handles the encoder message.
        /// </summary>
        /// <param name="reader">The reader.</param>
        internal void HandleEncoderResponse(IspReader reader)
        {
            // The status word selects which payload follows. Any other value consumes no payload.
            SolmetorEncoderResponse response = (SolmetorEncoderResponse)reader.ReadInt16();

            // If it's our response and it's good, then grab it
            if (response == SolmetorEncoderResponse.ConfigValid)
            {
                SolmetorEncoderConfig config = new SolmetorEncoderConfig();
                // The payload is parsed fully before taking the lock, so readers never see a
                // half-filled config.
                config.ReadBinary(reader);

                lock (this)
                {
                    mEncoderConfig = config;
                }
            }

            if (response == SolmetorEncoderResponse.StatisticsValid)
            {
                SolmetorEncoderStatistics stats = new SolmetorEncoderStatistics();
                stats.ReadBinary(reader);

                lock (this)
                {
                    mStatistics = stats;
                }
            }

            // In case we're qualified waiting, raise a generic response
            mIsp.EventManager.IspMessage.AddEvent(new IspMessageEventArgs(IspMsgType.EncoderRsp, null));
        }

        /// <summary>
        /// Sends the Encoder message.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="encoderConfig">The encoder config.</param>
        /// <param name="wait">if set to <c>true</c> [wait].</param>
        private void SendEncoderMessage(SolmetorEncoderCommand command, SolmetorEncoderConfig encoderConfig, bool wait)
        {
            // On sensors without encoder support, every request is silently a no-op. No exception
            // is thrown and the cached values are left unchanged.
            if (!mIsp.Settings.EncoderOutputSupport)
            {
                return;
            }

            // Check for connection
            mIsp.CheckConnected();
            mIsp.CheckBusy();

            // Create an encoder request
            mWriter.Compose(IspMsgType.EncoderCmd, (short)command, 8);

            // Set encoder config settings
            if (encoderConfig == null)
                SolmetorEncoderConfig.WriteBinaryDefaults(mWriter);
            else
                encoderConfig.WriteBinary(mWriter);

            // Need to wait for result?
            if (wait)
            {
                MsgWaiter waiter = new MsgWaiter(mIsp, mWriter, IspMsgType.EncoderRsp);
                Trace.WriteLineIf(!waiter.MsgReceived && SolmetorIspClient.Switch.TraceError, "Waiter: Failed to get EncoderResp!");

                // A missing response throws only if no message box was shown to the user.
                if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
                    throw new SolmetorNetworkException(Resources.InSight.NoResponse);
            }
            else
            {
                // Send this buffer asynchronously
                mIsp.SendBuffer(mWriter);
            }
        }
    }
}

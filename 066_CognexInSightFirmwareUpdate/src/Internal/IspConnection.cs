/*
 * Opens an ISP socket to a sensor, sends one connect message and waits for the sensor to answer,
 * collecting any settings it sends back along the way. The message format depends on what
 * `isp.Connect` returns: the shorter Connect2 layout or the longer legacy Connect layout. The
 * socket's event handlers and the awaiting method share one `TaskCompletionSource`. A `ConnectAck`
 * completes it with true. A timeout, an exit of the receive thread or a parse exception completes
 * it with false. The method returns the settings object only when the wait ended with true, and
 * null otherwise.
 */
using System;
using System.Net;
using System.Threading.Tasks;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    internal class IspConnection
    {
        private SensorModel mSensor;
        /// <summary>
        /// Sent only in the legacy Connect message, as a fixed 64-byte string.
        /// </summary>
        private string mClient;
        private string mUsername;
        private string mPassword;
        private Logger mLogger;

        public IspConnection(string client, string username, string password, SensorModel sensor, Logger logger)
        {
            mClient = client;
            mUsername = username;
            mPassword = password;
            mSensor = sensor;
            mLogger = logger;
        }

         /// <summary>
         /// The socket is shut down and disposed before returning, so each call opens and closes
         /// its own connection.
         /// </summary>
         public async Task<SolmetorSettings> GetSettingsFromIsp(IPAddress address, System.IProgress<SensorModel> progress, bool force)
        {
            using (var isp = new IspSocket())
            {
                isp.SetReceiveTimeout(15000);
                // Completed at most once with the outcome. `TrySetResult` lets later signals from
                // other handlers be ignored instead of throwing.
                var done = new TaskCompletionSource<bool>();
                var settings = new SolmetorSettings();

                isp.ReceiveThreadExit += (sender, args) => done.TrySetResult(false);
                isp.SocketTimeout += (sender, args) =>
                {
                    mLogger.Log(mSensor, "Timeout ISP");
                    done.TrySetResult(false);
                };
                // A packet may hold several messages. Each message starts with an Int32 size
                // counted from its own start, then an Int16 type. For example, with len 40 and a
                // first size of 24, the next message is read from offset 24. Types other than the
                // two handled here are skipped by size.
                isp.IspPacket += (reader, len) =>
                {
                    try
                    {
                        var index = 0;
                        while (index < len)
                        {
                            // Seeking to each message's start keeps later messages aligned even
                            // when a payload reader leaves bytes unread.
                            reader.BaseStream.Position = index;
                            var size = reader.ReadInt32();
                            index += size;
                            var what = (IspMsgType)reader.ReadInt16();

                            switch (what)
                            {
                                case IspMsgType.ConnectAck:
                                    done.SetResult(true);
                                    break;
                                case IspMsgType.Settings:
                                    settings.ReadBinary(reader);
                                    break;
                            }
                        }
                    }
                    catch (System.Exception e)
                    {
                        mLogger.Log(mSensor, "Exception in IspPacket Recieve " + e.ToString());                          

                        done.TrySetResult(false);
                    
                    }
                };

                mLogger.Log(mSensor,"ISP Connecting " + System.DateTime.Now.ToString("mm:ss.fff"));
                // The returned flag selects which connect message layout is composed below.
                var use2 = isp.Connect(address, mUsername, mPassword, force, mSensor.Language, true, false);

                using (var writer = new IspWriter(mSensor.Language))
                {
                    var omvVersion = 20592;
                    var firstIspItemType = IspConnectItem.FW3XCompatible;
                    var firstIspResultType = IspResultItem.FW3XCompatible;
                    var isp2Options = (IspConnect2Options.UseUserNameAndPassword | IspConnect2Options.UseFirmwareVersion);

                    if (use2)
                    {
                        // Language byte, three padding bytes and four Int32 values follow this
                        // header.
                        writer.Compose(IspMsgType.Connect2, 201, 20);

                        writer.Write((Byte)mSensor.Language);
                        writer.Write((byte)0);  // padding
                        writer.Write((byte)0);  // padding
                        writer.Write((byte)0);  // padding
                        writer.Write(omvVersion);
                        writer.Write((int)firstIspItemType);
                        writer.Write((int)firstIspResultType);
                        writer.Write((int)isp2Options);
                    }
                    else
                    {
                        // Fixed-width fields: three strings of 64, 16 and 16 bytes, one byte 255,
                        // the language byte, the 64-byte client name and the version Int32.
                        writer.Compose(IspMsgType.Connect, 201, 170);

                        writer.Write("In-Sight SDK", 64);
                        writer.Write(string.Empty, 16);
                        writer.Write(string.Empty, 16);
                        writer.Write((byte)255);

                        writer.Write((Byte)mSensor.Language);
                        writer.Write(mClient, 64);
                        writer.Write(omvVersion);
                    }

                    // The connect message is sent before asynchronous receiving starts.
                    isp.SendBuffer(writer);
                }
                isp.StartAsyncIsp();
                isp.StartHeartBeat();
                await done.Task;
                isp.Shutdown();
                // The task has already completed after the await, so reading `Result` does not
                // block.
                return done.Task.Result ? settings: null;
            }

        }
    }
}

/*
 * Sends commands to a platform service over the named pipe "ShellToPlatformControlChannel" and
 * returns the results. Each public method wraps a command name, and for the put commands a JSON
 * payload, in a Message and passes it to one of two send helpers. Each send opens a fresh pipe
 * connection, makes one request and disposes the pipe. Any IOException gets exactly one retry. The
 * public methods catch every remaining exception, log it, and return null or false instead of
 * throwing.
 */
namespace Cognex.InSight.RalteFen.LegacyEmulatorConfigurator.Services
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using Cognex.Diagnostics.Logging;
    using Cognex.Platform;

    using Newtonsoft.Json;

    public class PlatformServiceDispatcher : IPlatformServiceDispatcher
    {
        private static readonly ILogger Logger = LogManager.GetLogger<PlatformServiceDispatcher>();

        public async Task<ConfiguredOperationalMode> GetConfigurationAsync(PlatformMode platformMode)
        {
            try
            {
                string command = JsonConvert.SerializeObject(new Message("getEmulationModes"));

                // The reply's Data must hold a JSON list of configurations. Only the first entry
                // whose PlatformMode matches is returned, or the default value when none matches.
                var configurations = await SendRequestToNamedPipeAndConvertResponse<System.Collections.Generic.List<ConfiguredOperationalMode>>(command);

                return configurations.FirstOrDefault(x => x.PlatformMode == platformMode);
            }
            catch (Exception ex)
            {
                Logger.Error("Could read configuration from service: " + ex.Message);
                return null;
            }
        }

        public async Task<bool> SetOperationalModeAsync(OperationalMode operationalMode)
        {
            try
            {
                // The mode is serialized twice: first to a JSON string, which then travels as the
                // string Data property inside the serialized Message.
                string data = JsonConvert.SerializeObject(new Message("putMode") { Data = JsonConvert.SerializeObject(operationalMode) });
                string result = await SendRequestToNamedPipeAndExpectSimpleString(data);

                // The raw reply text is compared directly, not parsed as a Message, so any reply
                // other than exactly "OK" yields false.
                return result == "OK";
            }
            catch (Exception ex)
            {
                Logger.Error("Could not send mode to runtime: " + ex.Message);
                return false;
            }
        }

        public async Task<bool> SetConfigurationAsync(OperationalMode configuration)
        {
            try
            {
                string data = JsonConvert.SerializeObject(new Message("putEmulationConfiguration") { Data = JsonConvert.SerializeObject(configuration) });
                string result = await SendRequestToNamedPipeAndExpectSimpleString(data);

                return result == "OK";
            }
            catch (Exception ex)
            {
                Logger.Error("Could not send mode to runtime: " + ex.Message);
                return false;
            }
        }

        public async Task<PlatformMode?> GetOperationalModeAsync()
        {
            try
            {
                string data = JsonConvert.SerializeObject(new Message("getCurrentEmulationMode"));
                // A PlatformMode that is successfully read is always non-null. Null means the
                // request failed.
                var result = await SendRequestToNamedPipeAndConvertResponse<PlatformMode>(data);

                return result;
            }
            catch (Exception ex)
            {
                Logger.Error("Could not read current mode: " + ex.Message);
                return null;
            }
        }

        private async Task<NamedPipe.Client> CreateNamedPipe()
        {
            NamedPipe.Client clientPipe = new NamedPipe.Client("ShellToPlatformControlChannel");

            // The one-second limit applies only to connecting. The token source is disposed once
            // the connected pipe is returned.
            using (var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(1)))
            {
                try
                {
                    await clientPipe.Connect(timeout.Token);
                }
                catch
                {
                    // Disposing here means the caller never receives an unconnected pipe. The
                    // rethrown exception goes through the retry logic only if it is an
                    // IOException.
                    clientPipe.Dispose();
                    throw;
                }

                return clientPipe;
            }
        }

        private async Task<T> SendRequestToNamedPipeAndConvertResponse<T>(string request)
        {
            try
            {
                return await DoSendRequestToNamedPipeAndConvertResponse<T>(request);
            }
            catch (IOException ex)
            {
                // One retry, on a new connection. If the second attempt throws, the exception goes
                // straight to the public method's catch without a further retry.
                Logger.Warn($"Exception when sending request through {"NamedPipe"}. Trying once more.\n{ex}");

                var retryResult = await DoSendRequestToNamedPipeAndConvertResponse<T>(request);
                Logger.Info($"NamedPipe request successful on second try.");

                return retryResult;
            }
            catch (Exception ex)
            {
                // Exceptions other than IOException get no retry and are rethrown after logging.
                Logger.Error($"Unexpected exception when sending request through {"NamedPipe"}.\n{ex}");

                throw;
            }
        }

        private async Task<T> DoSendRequestToNamedPipeAndConvertResponse<T>(string request)
        {
            string responseString = await ConnectPipeAndSendRequest(request);

            var message = JsonConvert.DeserializeObject<Message>(responseString);
            // A null Message or empty Data is reported as an IOException so that it counts as a
            // pipe failure and gets one retry.
            if (message == null)
                throw new IOException("Could not convert response to a Message.");

            if (string.IsNullOrWhiteSpace(message.Data))
                throw new IOException("Response Message had no Data.");

            return JsonConvert.DeserializeObject<T>(message.Data);
        }

        private async Task<string> ConnectPipeAndSendRequest(string request)
        {
            using (var clientPipe = await CreateNamedPipe())
            {
                string responseString = await clientPipe.Request(request);

                // An empty reply also becomes an IOException, which triggers the caller's single
                // retry.
                if (string.IsNullOrEmpty(responseString))
                    throw new IOException("Could not get a response from the NamedPipe.");

                return responseString;
            }
        }

        private async Task<string> SendRequestToNamedPipeAndExpectSimpleString(string request)
        {
            try
            {
                // The reply is returned as received, with no Message unwrapping, because the put
                // commands answer with a plain string.
                return await ConnectPipeAndSendRequest(request);
            }
            catch (IOException ex)
            {
                Logger.Warn($"Exception when sending request through {"NamedPipe"}. Trying once more.\n{ex}");

                string retryResult = await ConnectPipeAndSendRequest(request);
                Logger.Info($"NamedPipe request successful on second try.");

                return retryResult;
            }
            catch (Exception ex)
            {
                Logger.Error($"Unexpected exception when sending request through {"NamedPipe"}.\n{ex}");

                throw;
            }
        }
    }
}

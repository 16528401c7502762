/*
 * Provides static helpers for host network queries and Windows HTTPS certificate bindings. The
 * interface queries keep adapters that are up and report their IPv4 unicast addresses as
 * addresses, as display strings, or filtered by adapter id. The HTTPS port helpers build netsh
 * command lines and pass them to RunProcess, which returns false on a nonzero exit code or an
 * exception. All NetworkChanged subscribers share one lazily created listener that forwards system
 * address and availability events. Removing the last handler disposes that listener and installs a
 * fresh Lazy, so a later subscriber gets a new one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.ServiceProcess;

namespace Cognex.Platform
{
    public static class Network
    {
        /// <summary>
        /// Not readonly because the remove accessor replaces it. Reading Value in either accessor
        /// creates the listener, and its system hooks, if none exists yet.
        /// </summary>
        private static Lazy<NetworkChangeListener> Listener = new Lazy<NetworkChangeListener>();

        public static event Action NetworkChanged
        {
            add { Listener.Value.NetworkChanged += value; }
            remove
            {
                Listener.Value.NetworkChanged -= value;
                // When no handlers remain, the listener unhooks from NetworkChange and the field
                // is replaced. A later add then builds a listener that subscribes again instead of
                // reusing a disposed one.
                if (Listener.Value.DisposeIfUnused())
                {
                    Listener = new Lazy<NetworkChangeListener>();
                }
            }
        }

        public static IEnumerable<IPAddress> GetAllNetworkIpAddresses()
        {
            // Example: an up adapter with one IPv4 and one IPv6 address contributes only the IPv4
            // one. The query is deferred, so interfaces are read when the result is enumerated.
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(ni => ni.OperationalStatus == OperationalStatus.Up)
                .SelectMany(netInfo => netInfo.GetIPProperties().UnicastAddresses)
                .Where(addr => addr.Address.AddressFamily == AddressFamily.InterNetwork)
                .Select(ip => ip.Address);
        }

        public static int GetFreeTcpPort(IPAddress address)
        {
            // Port 0 makes the OS pick a free port. The listener is stopped right after reading
            // it, so the port is only known to be free at that moment.
            TcpListener l = new TcpListener(address, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public static IEnumerable<string> GetAllNetworkAdapters()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(ni => ni.OperationalStatus == OperationalStatus.Up)
                .SelectMany(netInfo => netInfo.GetIPProperties().UnicastAddresses.Select(ipInfo => new { Adapter = netInfo, Ip = ipInfo }))
                .Where(a => a.Ip.Address.AddressFamily == AddressFamily.InterNetwork)
                .Select(a => $"{a.Ip.Address} ({a.Adapter.Description})");
        }

        public static string GetAdapterId(IPAddress address)
        {
            // Unlike the listing methods, this ignores operational status and address family. It
            // returns the first matching interface's id, or null when no interface holds the
            // address.
            return NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(ni => ni.GetIPProperties().UnicastAddresses.Any(a => a.Address.Equals(address)))?.Id;
        }

        public static IEnumerable<IPAddress> GetAdapterIPs(string adapterId)
        {
            // String.Equals here is ordinal and case-sensitive; an unknown id yields an empty
            // sequence.
            return NetworkInterface.GetAllNetworkInterfaces().Where(ni => ni.Id.Equals(adapterId))
                .SelectMany(netInfo => netInfo.GetIPProperties().UnicastAddresses)
                .Select(a=>a.Address)
                .Where(a => a.AddressFamily == AddressFamily.InterNetwork);
        }

        /// <summary>
        /// Does not require firewall exception
        /// </summary>
        /// <param name="port"></param>
        /// <param name="thumb"></param>
        /// <returns></returns>
        public static bool InstallHttpsServerPort(int port, string thumb)
        {
            if (!Network.IsVistaOrGreater())
            {
                Logging.Log("Not running Vista or better", EventLogEntryType.Error);
                throw new NotSupportedException("This OS is not supported.");
            }

            // The thumbprint is inserted directly into the netsh arguments, so only non-empty
            // all-hex input gets through. For example, "AB12" passes, while "AB 12" returns false
            // without running anything.
            if (string.IsNullOrEmpty(thumb) || !thumb.All(Uri.IsHexDigit))
            {
                Logging.Log("Install cert error, invalid certificate thumbprint", EventLogEntryType.Error);
                return false;
            }

            Logging.Log("Running Vista or better", EventLogEntryType.Information);

            string result;
            string error;

            string appId = "{3B339108-3606-4267-9328-7C466542DB7E}";
            string installCommand = "netsh";
            string args = $"http add sslcert ipport=0.0.0.0:{port} certhash={thumb} appid={appId}";
            var setupProcess = new ProcessStartInfo(installCommand, args);
            if (Network.RunProcess(setupProcess, out result, out error))
            {
                return true;
            }
            Logging.Log($"Install cert error, output: {result} error: {error}", EventLogEntryType.Error);
            return false;
        }

        public static bool UninstallHttpsServerPort(int port)
        {
            if (!Network.IsVistaOrGreater())
            {
                throw new NotSupportedException("This OS is not supported.");
            }

            string command = "netsh";
            // This deletes the same wildcard ipport that InstallHttpsServerPort adds. A failure is
            // only logged as a warning.
            string args = $"http delete sslcert ipport=0.0.0.0:{port}";
            var removeProcess = new ProcessStartInfo(command, args);

            string result;
            string error;
            if (Network.RunProcess(removeProcess, out result, out error))
            {
                return true;
            }
            else
            {
                Logging.Log($"Cert failed to remove or first install, output: {result} error: {error}", EventLogEntryType.Warning);
                return false;
            }
        }

        public static bool RunProcess(ProcessStartInfo startInfo, out string result, out string error)
        {
            // Redirecting the streams requires UseShellExecute to be false. These settings
            // overwrite whatever the caller set.
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            startInfo.CreateNoWindow = true;
            // On an exception, result stays null and error receives the exception message.
            result = null;
            error = null;

            try
            {
                using (var process = Process.Start(startInfo))
                {
                    // Both redirected streams are drained before waiting, so a full pipe buffer
                    // cannot block the child and keep it from exiting.
                    var errorRead = process.StandardError.ReadToEndAsync();

                    using (var output = process.StandardOutput)
                    {
                        result = output.ReadToEnd();
                    }

                    using (var err = process.StandardError)
                    {
                        error = errorRead.Result;
                    }

                    process.WaitForExit();

                    // A nonzero exit still leaves result and error filled so that callers can log
                    // them.
                    if (process.ExitCode != 0)
                    {
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Log($"RunProcess Exception ex:{e}", EventLogEntryType.Error);
                error = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Check OS version
        /// </summary>
        /// <returns></returns>
        public static bool IsVistaOrGreater()
        {
            var osInfo = Environment.OSVersion;

            // For example, NT version 10.0 passes and 5.1 fails.
            return (osInfo.Platform == PlatformID.Win32NT) && (osInfo.Version.Major >= 6);
        }

        public class RegisteredPort
        {
            public RegisteredPort()
            {
            }

            public RegisteredPort(string id, int port)
            {
                Id = id;
                Port = port;
            }

            public string Id { get; set; }

            public int Port { get; set; }
        }


        /// <summary>
        /// Hooks both NetworkChange events in its constructor and funnels them into one
        /// parameterless event. The _disposed flag ensures Dispose unhooks only once.
        /// </summary>
        private class NetworkChangeListener : IDisposable
        {
            private bool _disposed;

            public NetworkChangeListener()
            {
                NetworkChange.NetworkAddressChanged += NetworkChange_NetworkAddressChanged;
                NetworkChange.NetworkAvailabilityChanged += NetworkChange_NetworkAvailabilityChanged;
            }

            public event Action NetworkChanged;

            public void Dispose()
            {
                if (!_disposed)
                {
                    NetworkChange.NetworkAddressChanged -= NetworkChange_NetworkAddressChanged;
                    NetworkChange.NetworkAvailabilityChanged -= NetworkChange_NetworkAvailabilityChanged;

                    _disposed = true;
                }
            }

            public bool DisposeIfUnused()
            {
                if (NetworkChanged == null)
                {
                    Dispose();
                    return true;
                }
                return false;
            }

            private void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
            {
                NetworkChanged?.Invoke();
            }

            private void NetworkChange_NetworkAddressChanged(object sender, EventArgs e)
            {
                NetworkChanged?.Invoke();
            }
        }
    }
}

/*
 * Configures a network adapter by launching an external process with elevated access, passing a
 * colon-separated command built from the adapter's MAC address and, for static setup, the
 * sanitized IP and mask. DispatchCommand starts the process through the injected factory and waits
 * up to five seconds. It kills the process on timeout, and throws NetworkConfigurationException on
 * timeout or on a nonzero exit code.
 */
using System;
using System.Diagnostics;
using System.Text;
using Cognex.Dependency;
using Cognex.Explorer.NetworkInterface;

namespace Cognex.Explorer.Internal
{
    internal class NetworkConfigurationException : Exception
    {
        public NetworkConfigurationException()
        {
        }
    }

    internal class NetworkConfigurator : INetworkConfigurator
    {
        private readonly IProcessFactory m_processFactory;

        public NetworkConfigurator(IProcessFactory procFactory)
        {
            m_processFactory = procFactory;
        }

        public void SetDhcp(INetworkAdapter adapter)
        {
            DispatchCommand($"SetDHCP:{adapter.MacAddress}");
        }

        public void SetStaticAddress(INetworkAdapter adapter, string ipAddress, string subnetMask)
        {
            DispatchCommand($"SetStatic:{adapter.MacAddress}:{SanitizeArgument(ipAddress)}:{SanitizeArgument(subnetMask)}");
        }

        private static string SanitizeArgument(string value)
        {
            if (value == null)
            {
                return null;
            }

            var builder = new StringBuilder(value.Length);
            foreach (var ch in value)
            {
                if (!char.IsWhiteSpace(ch) && ch != '"')
                {
                    builder.Append(ch);
                }
            }

            return builder.ToString();
        }

        private void DispatchCommand(string args)
        {
            // Invoke the process.
            var startInfo = new ProcessStartInfo();
            startInfo.FileName = "nmcui.exe";
            startInfo.Arguments = args;
            startInfo.Verb = "runas"; // Start with elevated access.

            IProcess proc = m_processFactory.Start(startInfo);

            // Now wait for it to return.
            var returnedBeforeTimeout = proc.WaitForExit(5000);

            // On timeout the process is killed before throwing so it does not keep running.
            if (!returnedBeforeTimeout)
            {
                proc.Kill();
                throw new NetworkConfigurationException();
            }

            // ExitCode is read only here, after the process is known to have exited.
            if (proc.ExitCode != 0)
            {
                throw new NetworkConfigurationException();
            }
        }
    }
}

/*
 * Sets up .NET Remoting IPC channels between a host process and a view child process, and
 * publishes remote objects on them. Each side registers one client channel and one server channel,
 * with the names swapped. For id "cam1", the child serves on port "cam1" and the host on
 * "cam1Server", and each client channel reaches only the other side's server. Client channels are
 * wrapped in ChannelFilterSinkProvider so they accept only URLs for their own name. Server
 * channels use binary formatting and are restricted to the current Windows account.
 */
using System;
using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;

namespace Cognex.Designer.HMI.Controls.Internal.Remote
{
    internal abstract class XProcConfig
    {
        /// <summary>
        /// Creates communication channel between View process and host process
        /// </summary>
        public static void RegisterChannel(bool childProcess, string id)
        {
            // The suffixed name is the host's server port; the bare id is the child's.
            string channelId = id + "Server";

            if (childProcess)
            {
                RegisterIpcClientChannel(channelId);
                RegisterIpcServerChannel(id);
                return;
            }

            RegisterIpcClientChannel(id);
            RegisterIpcServerChannel(channelId);
        }

        /// <summary>
        /// Publishes a <see cref="MarshalByRefObject"/> into the process channel.
        /// </summary>
        public static void RegisterService<TService>(TService service, string serviceName) where TService : MarshalByRefObject
        {
            // Makes the object reachable at the server channel URL followed by "/" and
            // serviceName, which is the form XProcClient requests.
            System.Runtime.Remoting.RemotingServices.Marshal(service, serviceName);
        }

        /// <summary>
        /// Creates client IPC channel
        /// </summary>
        private static void RegisterIpcClientChannel(string channelName)
        {
            var provider = new BinaryClientFormatterSinkProvider
            {
            };
            // Registering a channel name that is already registered throws RemotingException,
            // which XProcClient catches when a path is reused.
            var channel = new IpcClientChannel(channelName,
            new ChannelFilterSinkProvider(provider, channelName));
            ChannelServices.RegisterChannel(channel, false);
        }

        /// <summary>
        /// Register channel with the given name as IPC (inter process communication) server.
        /// </summary>
        /// <param name="channelName">Channel name configured as IPC (inter process communication) channel.</param>
        private static void RegisterIpcServerChannel(string channelName)
        {
            var port = new BinaryServerFormatterSinkProvider
            {
                TypeFilterLevel = TypeFilterLevel.Full
            };
            // Setting authorizedGroup to the current account restricts which Windows identity may
            // open the pipe.
            var properties = new Hashtable
            {
                ["name"] = channelName,
                ["portName"] = channelName,
                ["authorizedGroup"] = CurrentUserName()
            };
            var channel = new IpcServerChannel(properties, port);
             ChannelServices.RegisterChannel(channel, ensureSecurity: false);

        }

        private static string CurrentUserName()
        {
            using (var identity = WindowsIdentity.GetCurrent())
            {
                return identity.Name;
            }
        }

        /// <summary>
        /// Passes sink creation on to the wrapped provider only for URLs on its own channel, so
        /// several registered IPC client channels do not pick up each other's targets.
        /// </summary>
        private class ChannelFilterSinkProvider : IClientChannelSinkProvider
        {
            private readonly IClientChannelSinkProvider sinkProvider;
            private readonly string channelUrl;

            internal ChannelFilterSinkProvider(IClientChannelSinkProvider sinkProvider, string channelName)
            {
                if (sinkProvider == null)
                    throw new ArgumentNullException("sinkProvider");
                if (string.IsNullOrEmpty(channelName))
                    throw new ArgumentNullException("channelName");
                this.sinkProvider = sinkProvider;
                channelUrl = "ipc://" + channelName;
            }

            public IClientChannelSinkProvider Next
            {
                get
                {
                    return sinkProvider.Next;
                }
                set
                {
                    sinkProvider.Next = value;
                }
            }

            public IClientChannelSink CreateSink(IChannelSender channel, string url, object remoteChannelData)
            {
                if (url == null || (!string.Equals(url, channelUrl) && !url.StartsWith(channelUrl + "/", StringComparison.Ordinal)))
                    return null;
                return sinkProvider.CreateSink(channel, url, remoteChannelData);
            }
        }
    }       
}

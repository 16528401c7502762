// Stand-in for the OPC UA .NET stack's application instance and server base (Opc.Ua.Configuration,
// Opc.Ua.Server): starting a server only marks it running with its configuration; no endpoint is opened.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Opc.Ua.Server;

namespace Opc.Ua
{
    public class ServerConfiguration
    {
        public IList<string> BaseAddresses { get; } = new List<string>();
        public IList<string> AlternateBaseAddresses { get; } = new List<string>();
    }

    public partial class ApplicationConfiguration
    {
        public string ApplicationName { get; set; }
        public ServerConfiguration ServerConfiguration { get; set; }
    }
}

namespace Opc.Ua.Server
{
    public interface IServerInternal
    {
        bool IsRunning { get; }
    }

    public class StandardServer : IServerInternal
    {
        private volatile bool running;

        public bool IsRunning => running;
        public ApplicationConfiguration Configuration { get; private set; }

        /// <summary>The running server; like the stack, it refuses while the server is not started.</summary>
        public IServerInternal CurrentInstance
        {
            get
            {
                if (!running) throw new ServiceResultException(0x808D0000, "The server is not running.");
                return this;
            }
        }

        public virtual void Start(ApplicationConfiguration configuration)
        {
            Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            running = true;
        }

        public virtual void Stop() { running = false; }
    }
}

namespace Opc.Ua.Configuration
{
    public class ApplicationInstance
    {
        private StandardServer server;

        public ApplicationConfiguration ApplicationConfiguration { get; set; }

        /// <summary>True when the configured application certificate is found and within its validity; this
        /// stand-in creates no certificate.</summary>
        public async Task<bool> CheckApplicationInstanceCertificates(bool silent, ushort lifeTimeInMonths, CancellationToken ct)
        {
            var id = ApplicationConfiguration?.SecurityConfiguration?.ApplicationCertificate;
            if (id == null) return false;
            var certificate = await id.Find((string)null);
            return certificate != null && certificate.NotBefore <= DateTime.Now && DateTime.Now <= certificate.NotAfter;
        }

        public Task Start(StandardServer server)
        {
            return Task.Run(() => { server.Start(ApplicationConfiguration); this.server = server; });
        }

        public void Stop()
        {
            server?.Stop();
            server = null;
        }
    }
}

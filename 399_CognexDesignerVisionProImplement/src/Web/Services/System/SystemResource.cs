/*
 * Root "System" node of the remote resource tree. It serves the runtime mode, the system name and
 * version, and the connection list, and it accepts Connect posts and mode changes. Listen and
 * Unlisten on "Mode" attach and detach runtime Started/Stopped handlers, which push "Mode"
 * notifications to clients. Child paths go first to the imported ISystemResourceChildBuilder
 * instances, then to the built-in KeepAlive and Disconnect resources. Every path comparison
 * ignores case.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Reactive.Linq;
using Cognex.Designer.WebServices;
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.System
{
    /// <summary>
    /// Cognex Designer version + Application name
    /// </summary>
    [Export(typeof(IRemoteResource))]
    internal class SystemResource : BaseResourceTree
    {
        private readonly ISystemResourceChildBuilder[] _childBuilder;
        private readonly IConnectionService _connectionService;
        private readonly Designer.Core.IRuntime _runtime;
        private readonly Designer.Core.ISystemInformation _systemInformation;
        /// <summary>
        /// Tracks whether the runtime handlers are attached, so that RegisterListeners never
        /// subscribes them twice.
        /// </summary>
        private bool _listenModeChanged = false;

        [ImportingConstructor]
        public SystemResource(Designer.Core.IRuntime runtime, IConnectionService connectionService, Designer.Core.ISystemInformation systemInformation,
            [ImportMany] ISystemResourceChildBuilder[] childBuilder = null)
        {
            Name = "System";
            _runtime = runtime;
            _connectionService = connectionService;        
            _systemInformation = systemInformation;
            // ImportMany may supply nothing. An empty array lets the loop in CreateChildResource
            // run without a null check.
            _childBuilder = childBuilder ?? new ISystemResourceChildBuilder[0];
        }

        #region IRemoteResource

        public override object Get(string path)
        {
            // The mode is returned as its integer enum value, not its name, while Put accepts a
            // name through Enum.TryParse.
            if (path.Equals("Mode", StringComparison.OrdinalIgnoreCase))
                return (int)_runtime.Mode;

            if (path.Equals("System", StringComparison.OrdinalIgnoreCase))
            {
                // Packs the name and version into one JSON token shaped like {"Name": ...,
                // "Version": ...}, so a client reads both with a single Get.
                return RemoteSerializer.CreateJToken(new Dictionary<string, object>
                {
                    { "Name", _systemInformation.Name },
                    { "Version", _systemInformation.DisplayVersion }
                });

            }
            if (path.Equals("Connections", StringComparison.OrdinalIgnoreCase))
                return _connectionService.Connections;

            throw new NotSupportedException();
        }

        public override void Listen(string path)
        {
            if (path.Equals("Mode", StringComparison.OrdinalIgnoreCase))
            {
                RegisterListeners();
                return;
            }
            throw new NotSupportedException();
        }

        public override object Post(string path, object[] args)
        {
            if (path.Equals("Connect", StringComparison.OrdinalIgnoreCase))
                return Connect(args);

            throw new NotSupportedException();
        }

        private object Connect(object[] a)
        {
            // Arguments are positional: timeout, protocol, username, password.
            if (a.Length != 4)
                throw new ArgumentException("Wrong count of args, expected 4: timeout/protocol/username/password");

            // The timeout is parsed from its text, so 5000 and "5000" both give 5000. Non-numeric
            // text throws FormatException, and a non-string in any of the other three slots throws
            // InvalidCastException.
            int timeout = int.Parse(a[0].ToString());
            string protocol = (string)a[1];
            string username = (string)a[2];
            string password = (string)a[3];
            return _connectionService.Connect(timeout, protocol, username, password);
        }

        public override void Put(string path, object value)
        {
            if (path.Equals("Mode", StringComparison.OrdinalIgnoreCase))
            {
                Designer.Core.RuntimeMode mode;
                // Parsing ignores case, so "stopped" and "Stopped" both work. A null value throws
                // NullReferenceException from ToString before this check is reached.
                if (!Enum.TryParse(value.ToString(), true, out mode))
                    throw new ArgumentException("value");

                _runtime.Mode = mode;
                return;
            }
            throw new NotSupportedException();
        }

        public override void Unlisten(string path)
        {
            if (path.Equals("Mode", StringComparison.OrdinalIgnoreCase))
            {
                UnregisterListeners();
                return;
            }
            throw new NotSupportedException();
        }


        protected override IRemoteResource CreateChildResource(string path)
        {
            // Builders are asked in array order and the first non-null result wins, so a builder
            // that answers "KeepAlive" or "Disconnect" shadows the built-in resources below.
            foreach (var builder in _childBuilder)
            {
                var resource = builder.TryCreate(path, this);
                if (resource != null)
                    return resource;
            }

            if (string.Equals(path, "KeepAlive", StringComparison.InvariantCultureIgnoreCase))
                return new KeepAliveResource(this, _connectionService);

            if (string.Equals(path, "Disconnect", StringComparison.InvariantCultureIgnoreCase))
                return new DisconnectResource(this, _connectionService);

            // An unknown child gives null here rather than an exception.
            return null;
        }
        #endregion

        private void RegisterListeners()
        {
            // Repeated Listen calls do nothing after the first. A single Unlisten then removes the
            // only subscription, so listens are not counted.
            if (_listenModeChanged)
                return;
            
            _runtime.Started += OnStarted;
            _runtime.Stopped += OnStopped;
            _listenModeChanged = true;
        }

        private void OnStarted(object sender, EventArgs e)
        {
            // The old and new modes are fixed in each handler rather than read from the event
            // arguments, and the notification is always sent under the "Mode" path.
            SendNotifyEvent(new NotifyEventArgs("Mode", new object[] { new ModeChangedEventArgs { NewMode = Designer.Core.RuntimeMode.Started, OldMode = Designer.Core.RuntimeMode.Stopped } }, true));
        }

        private void OnStopped(object sender, EventArgs e)
        {
            SendNotifyEvent(new NotifyEventArgs("Mode", new object[] { new ModeChangedEventArgs { NewMode = Designer.Core.RuntimeMode.Stopped, OldMode = Designer.Core.RuntimeMode.Started } }, true));
        }

        /// <summary>
        /// Removing a handler that was never added does nothing for a standard C# event, so
        /// Unlisten before Listen only clears the flag.
        /// </summary>
        private void UnregisterListeners()
        {
            _runtime.Started -= OnStarted;
            _runtime.Stopped -= OnStopped;
            _listenModeChanged = false;
        }
    }
}

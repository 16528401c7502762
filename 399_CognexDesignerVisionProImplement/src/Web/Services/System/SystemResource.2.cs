/*
 * Publishes the runtime as the remote resource named "Runtime" and maps paths to runtime state.
 * Mode can be read as an integer and set by parsing, Info returns the application name and
 * version, Connections lists the current connections, and a Post to Connect opens a new one.
 * Listening on Notification subscribes to the runtime's Started and Stopped events and turns each
 * into a mode-changed notification. Child paths go first to the imported builders and then to the
 * fixed Disconnect and KeepAlive resources.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Reactive.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.WebServices;
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.System
{
	[Export(typeof(IRemoteResource))]
	internal class SystemResource : BaseResourceTree
	{
		/// <summary>
		/// Builders are asked in order for each child path and the first non-null result wins, so a
		/// builder could also answer "Disconnect" or "KeepAlive" before the fixed resources.
		/// </summary>
		private readonly ISystemResourceChildBuilder[] childBuilder;
		private readonly IConnectionService connectionService;
		private readonly IRuntime runtime;
		private readonly ISystemInformation systemInformation;

		/// <summary>
		/// Keeps repeated Listen calls from attaching the handlers twice, which would send every
		/// notification twice.
		/// </summary>
		private bool triggerProcessingNotificationRegistered;

		#region Constructor operations

		[ImportingConstructor]
		public SystemResource(IRuntime runtime,
							  IConnectionService connectionService,
							  ISystemInformation systemInformation,
							  [ImportMany] ISystemResourceChildBuilder[] childBuilder = null)
		{
			Name = "Runtime";

			this.runtime = runtime;
			this.connectionService = connectionService;
			this.systemInformation = systemInformation;

			// ImportMany may supply null when no builder is exported, and the empty array lets the
			// loop in CreateChildResource run without a null check.
			this.childBuilder = childBuilder ?? new ISystemResourceChildBuilder[] {};
		}

		#endregion

		#region Operations

		public override object Get(string path)
		{
			// Path matching ignores case, so "mode" and "MODE" both reach this branch.
			if (path.Equals("Mode", StringComparison.OrdinalIgnoreCase)) {
				// The mode goes out as its underlying integer, and Put parses it back with
				// Enum.TryParse, which accepts either a name or a number.
				return (int)runtime.Mode;
			}

			if (path.Equals("Info", StringComparison.OrdinalIgnoreCase)) {
				return RemoteSerializer.CreateJToken(new Dictionary<string, object> {
					{"Application Name", systemInformation.Name},
					{"Version", systemInformation.DisplayVersion}
				});
			}

			if (path.Equals("Connections", StringComparison.OrdinalIgnoreCase)) {
				return connectionService.Connections;
			}

			throw new NotSupportedException();
		}

		public override void Listen(string path)
		{
			if (!path.Equals("Notification", StringComparison.OrdinalIgnoreCase)) {
				throw new NotSupportedException();
			}

			RegisterTriggerProcessingNotification();
		}

		public override object Post(string path, object[] args)
		{
			if (path.Equals("Connect", StringComparison.OrdinalIgnoreCase)) {
				return Connect(args);
			}
			throw new NotSupportedException();
		}

		public override void Put(string path, object value)
		{
			if (!path.Equals("Mode", StringComparison.OrdinalIgnoreCase)) {
				throw new NotSupportedException();
			}

			RuntimeMode mode;
			// The value goes through ToString and case is ignored, so a string or a number both
			// work. A value that does not parse raises ArgumentException and leaves the mode
			// unchanged.
			if (!Enum.TryParse(value.ToString(), true, out mode)) {
				throw new ArgumentException("Invalid runtime mode");
			}

			runtime.Mode = mode;
		}

		public override void Unlisten(string path)
		{
			if (!path.Equals("Notification", StringComparison.OrdinalIgnoreCase)) {
				throw new NotSupportedException();
			}

			UnregisterTriggerProcessingNotification();
		}

		protected override IRemoteResource CreateChildResource(string path)
		{
			foreach (var builder in childBuilder) {
				var result = builder.TryCreate(path, this);
				if (result != null) {
					return result;
				}
			}

			if (string.Equals(path, "Disconnect", StringComparison.InvariantCultureIgnoreCase)) {
				return new DisconnectResource(this, connectionService);
			}

			if (string.Equals(path, "KeepAlive", StringComparison.InvariantCultureIgnoreCase)) {
				return new KeepAliveResource(this, connectionService);
			}

			// An unmatched path yields null here, where the function resource throws instead.
			return null;
		}

		private object Connect(object[] args)
		{
			// The arguments are positional: port, username, password and persist. The port goes
			// through ToString before int.Parse, so 8080 and "8080" give the same result. The
			// other three must be strings or null, or the cast throws.
			if (args.Length != 4) {
				throw new ArgumentException("Connect requires the parameters: Controller Port, Username, Password, Persist");
			}

			var port = int.Parse(args[0].ToString());
			var username = (string)args[1];
			var password = (string)args[2];
			var persist = (string)args[3];

			return connectionService.Connect(port, username, password, persist);
		}

		private void RegisterTriggerProcessingNotification()
		{
			// Repeated Listen calls return here, so each handler is attached once.
			if (triggerProcessingNotificationRegistered) {
				return;
			}

			runtime.Started += OnRuntimeStarted;
			runtime.Stopped += OnRuntimeStopped;

			triggerProcessingNotificationRegistered = true;
		}

		private void OnRuntimeStarted(object sender, EventArgs e)
		{
			// The Started event carries no mode, so the notification always reports a fixed
			// Offline-to-Online change. OnRuntimeStopped reports the reverse.
			SendNotifyEvent(new NotifyEventArgs("Event", new object[] {new ModeChangedEventArgs {NewMode = RuntimeMode.Online, OldMode = RuntimeMode.Offline}}, true));
		}

		private void OnRuntimeStopped(object sender, EventArgs e)
		{
			SendNotifyEvent(new NotifyEventArgs("Event", new object[] {new ModeChangedEventArgs {OldMode = RuntimeMode.Online, NewMode = RuntimeMode.Offline}}, true));
		}

		private void UnregisterTriggerProcessingNotification()
		{
			runtime.Stopped -= OnRuntimeStopped;
			runtime.Started -= OnRuntimeStarted;

			// Clearing the flag lets a later Listen attach the handlers again.
			triggerProcessingNotificationRegistered = false;
		}

		#endregion
	}
}

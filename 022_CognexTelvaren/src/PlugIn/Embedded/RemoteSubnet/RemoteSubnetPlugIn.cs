using Cognex.Telvaren.VisionView.Plugin;

namespace Cognex.Telvaren.PlugIn.Embedded.RemoteSubnet
{
	/// <summary>
	/// This is a plug-in which adds a remote subnet configuration action to system setup.
	/// </summary>
	public class RemoteSubnetPlugIn : TelvarenPlugInBase, System.IDisposable
	{
		// These are the actions that this plug-in exposes.
		private ITelvarenPlugInAction[] _actions =
			new ITelvarenPlugInAction[] { new RemoteSubnetConfigAction() };

		// These are the settings used by this plug-in.
		private RemoteSubnetPlugInSettings _settings =
			new RemoteSubnetPlugInSettings();

		public RemoteSubnetPlugIn()
		{

		}

		/// <summary>
		/// Dispose the plug-in.
		/// </summary>
		void System.IDisposable.Dispose()
		{
			//Remove the routes
			RemoteSubnetConfigAction remoteSubnetAction = _actions[0] as RemoteSubnetConfigAction;
			// _actions[0] is always created as a RemoteSubnetConfigAction, so this removes the
			// routes for the current subnets when the plug-in goes away. UpdateRoutingTable
			// catches its own errors.
			if (remoteSubnetAction != null)
				remoteSubnetAction.UpdateRoutingTable(false);
		}

		/// <summary>
		/// The vendor implements the Actions property if it wishes to expose actions that are specific to it.
		/// the typical implementation will return an array of plug-in actions.
		/// </summary>
		protected override ITelvarenPlugInAction[] Actions
		{
			get { return _actions; }
		}

		/// <summary>
		/// The vendor implements the Settings property if it wishes to persist specific data for the plug-in.
		/// The Settings property is accessed by the foundation code to save and restore the settings.
		/// This is optional. If a plug-in does not support settings it should return null, or not override this method,
		/// the base is already set to return null.
		/// </summary>
		protected override System.ICloneable Settings
		{
			get { return _settings; }

			set
			{
				// Values of any other type are ignored, leaving both the stored settings and the
				// routes unchanged.
				if (value is RemoteSubnetPlugInSettings)
				{
					//Remove the old routes
					RemoteSubnetConfigAction remoteSubnetAction = _actions[0] as RemoteSubnetConfigAction;
					// This removal pass runs while _settings still holds the old list.
					if (remoteSubnetAction != null)
						remoteSubnetAction.UpdateRoutingTable(false);
					_settings = value as RemoteSubnetPlugInSettings;

					//Add the new routes
					if (remoteSubnetAction != null)
					{
						// A second delete pass, now for the new subnet list, runs before any add.
						// Routes are added only while the action is shown.
						remoteSubnetAction.UpdateRoutingTable(false);
						if (((ITelvarenPlugInAction)remoteSubnetAction).Show)
							remoteSubnetAction.UpdateRoutingTable(true);
					}
				}
			}
		}

		/// <summary>
		/// The plug-in loads the settings when an instance is loaded.
		/// The LoadSettings method allows the plug-in to do additional work if appropriate.
		/// </summary>
		protected override void LoadSettings()
		{
			// Load the settings using the standard provided mechanism.
			// The TelvarenPlugInBase.LoadSettings(Type t) method is responsible for loading the settings from the
			// persisted store and assigning to the Settings property.
			base.LoadSettings(typeof(RemoteSubnetPlugInSettings));
		}
	}
}

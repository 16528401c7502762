namespace Cognex.Explorer.Internal
{
	using System.Collections.Generic;
	using System.Configuration;
	using Cognex.Explorer.XProcess;

	/// <summary>
	/// Implements <see cref="IApplicationConfiguration" /> to use the application's configuration.
	/// </summary>
	public class DefaultAppConfiguration : IApplicationConfiguration
	{
		private List<KeyValuePair<string, string>> settings;

		/// <summary>
		/// Initializes a new instance of the <see cref="DefaultAppConfiguration" /> class.
		/// </summary>
		public DefaultAppConfiguration()
		{
			// The settings are copied once here. Changes made to app.config after construction do
			// not show up in Settings.
			var keys = ConfigurationManager.AppSettings.AllKeys;
			this.settings = new List<KeyValuePair<string, string>>();
			foreach (var key in keys)
			{
				// The order follows AllKeys. When there are no app settings, the list is empty and
				// never null.
				this.settings.Add(new KeyValuePair<string, string>(key, (string)ConfigurationManager.AppSettings[key]));
			}
		}

		/// <summary>
		/// Gets all of the settings found in the app.config file.
		/// </summary>
		public IEnumerable<KeyValuePair<string, string>> Settings
		{
			get
			{
				return this.settings;
			}
		}
	}
}

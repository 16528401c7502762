/*
 * Holds a plugin's identifier, name and path as plain, unvalidated values.
 */
namespace Plugins
{
	internal class PluginInfo
	{
		public string GetIdentifier()
		{
			return this.identifier;
		}

		public void SetIdentifier(string value)
		{
			this.identifier = value;
		}

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		public string Path
		{
			get
			{
				return this.path;
			}
			set
			{
				this.path = value;
			}
		}

		private string identifier;

		private string name;

		private string path;
	}
}

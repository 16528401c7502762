/*
 * Reports the host's product name and version, and finds or creates a product-named folder under
 * the user's Personal folder.
 */
using System;
using System.IO;
using NLog;

namespace Cognex.Explorer.XProcess.HostServices
{
	public class HostInfoService : HostServiceBase, Cognex.Explorer.Common.AppServices.IHostInfoService
	{
		/// <summary>
		/// Always true, so any call that returns at all reports the host as alive.
		/// </summary>
		public bool IsAlive => true;
	    public string ProductName => AppInfo.ProductName;
	    public Version Version => AppInfo.HostVersion;

	    public string GetProductUserDataFolder()
		{
			string productStorageData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), AppInfo.ProductName);

			if(!Directory.Exists(productStorageData))
			{
				try
				{
					Directory.CreateDirectory(productStorageData);
				}
				catch(Exception x)
				{
					// A failed create is only logged, and the path is still returned even though
					// the folder may not exist.
					Log.Error(x, "Unable to make user data folder");
				}
			}

			return productStorageData;
		}

		private static readonly ILogger Log = LogManager.GetCurrentClassLogger();
	}
}

/*
 * Holds the settings handed to action view models: language, credentials, folders, subnets and
 * flags. The constructor sets Language to the English locale string from resources. It also
 * creates an empty credential and an empty subnet list, so these start non-null. The folder paths
 * and ApiVersion start null.
 */
using Cognex.Launcher.Sdk;
using System.Collections.Generic;
using System.Net;
using Cognex.Mvvm;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.CogNamer.Client;

namespace Cognex.Launcher.Controls.ViewModels
{
	public class OptionsViewModel
	{
		public virtual string Language { get; set; }

		public virtual NetworkCredential UserCredentials { get; set; }

		public virtual string FirmwareFolder { get; set; }

		public virtual string BackupFolder { get; set; }

		public virtual string LogFolder { get; set; }

		public virtual List<ICogNamerRemoteSubnet> Subnets { get; set; }

		public virtual bool DiscoveryMisconfigured { get; set; }

		public virtual bool OverrideSafetyChecks { get; set; }

		public virtual string ApiVersion { get; set; }

		public OptionsViewModel()
		{
			Language = ResourceAccess.Strings.LanguageEnglishLocale;

			UserCredentials = new NetworkCredential();

			Subnets = new List<ICogNamerRemoteSubnet>();
		}
	}
}

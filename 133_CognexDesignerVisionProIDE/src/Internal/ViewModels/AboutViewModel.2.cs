using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Plugin;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Internal.Telemetry;
using Strings = dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
	internal class AboutViewModel : INotifyPropertyChanged
	{
		private string apiVersionString;

		private string copyrightNotice;

		private IEnumerable<PluginConfig> plugins;

		private string productArchitecture;

		private string productDisplayVersion;

		private string productName;

		private string trademarkMessage;

		private readonly RelayCommand copyInstallationIdCommand;

		private readonly RelayCommand copyProjectIdCommand;

		private readonly Guid projectId;

		private readonly Guid installationId;

		public event PropertyChangedEventHandler PropertyChanged;

		public RelayCommand CopyInstallationIdCommand => copyInstallationIdCommand;

		public RelayCommand CopyProjectIdCommand => copyProjectIdCommand;

		public string ApiVersionString
		{
			get
			{
				return apiVersionString;
			}
			set
			{
				apiVersionString = value;
				OnPropertyChanged(Strings.L3hoFlcqP6(22988));
			}
		}

		public string CopyrightNotice
		{
			get
			{
				return copyrightNotice;
			}
			set
			{
				copyrightNotice = value;
				OnPropertyChanged(Strings.L3hoFlcqP6(23024));
			}
		}

		public IEnumerable<PluginConfig> Plugins
		{
			get
			{
				return plugins;
			}
			set
			{
				plugins = value;
				OnPropertyChanged(Strings.L3hoFlcqP6(9888));
			}
		}

		public string ProductArchitecture
		{
			get
			{
				return productArchitecture;
			}
			set
			{
				productArchitecture = value;
				OnPropertyChanged(Strings.L3hoFlcqP6(23058));
			}
		}

		public string ProductDisplayVersion
		{
			get
			{
				return productDisplayVersion;
			}
			set
			{
				productDisplayVersion = value;
				OnPropertyChanged(Strings.L3hoFlcqP6(23100));
			}
		}

		public string ProductName
		{
			get
			{
				return productName;
			}
			set
			{
				productName = value;
				OnPropertyChanged(Strings.L3hoFlcqP6(23146));
			}
		}

		public Guid ProjectId => projectId;

		public string TrademarkMessage
		{
			get
			{
				return trademarkMessage;
			}
			set
			{
				trademarkMessage = value;
				OnPropertyChanged(Strings.L3hoFlcqP6(23172));
			}
		}

		public Guid InstallationId => installationId;

		/// <summary>
		/// Passes nulls for both services, so it only works where design mode is detected;
		/// otherwise the main constructor dereferences the null arguments.
		/// </summary>
		public AboutViewModel()
			: this((ISystemInformation)null, (ITelemetryProperties)null)
		{
		}

		public AboutViewModel(ISystemInformation systemInformation, ITelemetryProperties telemetryProperties)
		{
			// The design-time branch returns early, so it never creates the two copy commands and
			// their properties stay null there.
			if (WpfApplication.IsInDesignMode())
			{
				ProductName = Strings.L3hoFlcqP6(22574);
				ProductDisplayVersion = Strings.L3hoFlcqP6(22608);
				ProductArchitecture = Strings.L3hoFlcqP6(22642);
				ApiVersionString = Strings.L3hoFlcqP6(22656);
				CopyrightNotice = Strings.L3hoFlcqP6(22672);
				installationId = Guid.Empty;
				projectId = Guid.Empty;
				TrademarkMessage = Strings.L3hoFlcqP6(22800);
				PluginConfig[] obj = new PluginConfig[1]
				{
					new PluginConfig
					{
						Name = Strings.L3hoFlcqP6(22910),
						CompanyName = Strings.L3hoFlcqP6(22936),
						DisplayVersion = Strings.L3hoFlcqP6(22958)
					}
				};
				Plugins = obj;
				return;
			}
			// The product name joins the name and the display version with a fixed separator
			// string between them.
			ProductName = systemInformation.Name + Strings.L3hoFlcqP6(22982) + systemInformation.DisplayVersion;
			ApiVersionString = systemInformation.ApiVersion.ToString();
			// Both attributes are read from the assembly that defines the runtime type, so a
			// missing attribute makes construction throw.
			CopyrightNotice = GetAssemblyAttribute<AssemblyCopyrightAttribute>(GetType().Assembly).Copyright;
			TrademarkMessage = GetAssemblyAttribute<AssemblyTrademarkAttribute>(GetType().Assembly).Trademark;
			installationId = telemetryProperties.InstallationId;
			projectId = telemetryProperties.ProjectId;
			// ToArray takes a snapshot, so plugins added to the settings later do not appear in
			// this list.
			Plugins = PluginManager.CurrentSettings.PluginsToLoad.ToArray();
			copyInstallationIdCommand = new RelayCommand(CopyInstallationId);
			copyProjectIdCommand = new RelayCommand(CopyProjectId);
		}

		/// <summary>
		/// Each setter passes its name string explicitly, so the CallerMemberName default only
		/// applies to callers that omit the argument.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Looks only at attributes declared directly on the assembly. It throws when none exist
		/// and otherwise returns the first one, or null if it is not of the requested type.
		/// </summary>
		private static TAttribute GetAssemblyAttribute<TAttribute>(Assembly assembly) where TAttribute : Attribute
		{
			object[] customAttributes = assembly.GetCustomAttributes(typeof(TAttribute), inherit: false);
			if (customAttributes.Length == 0)
			{
				throw new Exception(string.Format(Strings.L3hoFlcqP6(23208), typeof(TAttribute), assembly.FullName));
			}
			return customAttributes[0] as TAttribute;
		}

		private void CopyProjectId(object parameter)
		{
			// The Guid is boxed, and its ToString gives the default hyphenated 32-digit form, the
			// same as the installation copy.
			object projectId = ProjectId;
			Clipboard.SetText(projectId.ToString());
		}

		private void CopyInstallationId(object parameter)
		{
			Clipboard.SetText(InstallationId.ToString());
		}
	}
}

using System;
using System.ComponentModel;
using System.Globalization;
using Cognex.Telvaren;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.ComponentModel;
using System.IO;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
	/// <summary>
	/// Class to expose UI types as browsable properties. Extend this class to add new
	/// properties for more UI types. An instance of this class is added to PropertyBag.
	/// </summary>
	public abstract class TelvarenPropertyConfiguration : ITelvarenConfigurationSource
	{
		#region Data members

		private UIType _systemUIType;
		private ApplicationType _systemApplicationType;
		private readonly string[] _systemManagerAssemblies = null;
		private readonly string _adapterFolder;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="uiType">Target GUI</param>
		/// <param name="systemApplicationType">Target runtime type</param>
		/// <param name="systemManagerAssemblies">System managers for the system</param>	
		/// <param name="adapterFolder">Adapter folder, relative to the add-on install root</param>	
		/// <param name="cultures">Allowed CultureInfo's for the GUI</param>	
		/// <param name="selectedCulture">Which CultureInfo to display in</param>	
		/// <param name="telvarenSystemSystemManager">System manager of the system</param>
		public TelvarenPropertyConfiguration(UIType uiType, ApplicationType systemApplicationType, string[] systemManagerAssemblies,
				string adapterFolder, CultureInfo[] cultures, CultureInfo selectedCulture, string telvarenSystemSystemManager)
		{
			_systemUIType = uiType;
			_systemApplicationType = systemApplicationType;
			_systemManagerAssemblies = systemManagerAssemblies;
			_adapterFolder = adapterFolder;
			_installedCultures = cultures;
			_selectedCulture = selectedCulture;
			_systemSystemManager = telvarenSystemSystemManager;
		}
		#endregion

		#region Implementation

		#region Property names
		/// <summary>
		/// These strings are the names passed in PropertyChanged, so listeners compare against
		/// them.
		/// </summary>
		public const string SystemUITypePropertyName = "SystemUIType";
		public const string SystemApplicationTypePropertyName = "SystemApplicationType";
		public const string CulturePropertyName = "CurrentCulture";
		public const string UseRunModeTerminologyPropertyName = "UseRunModeTerminology";
		#endregion

		#region Properties

		/// <summary>
		/// UI Type property. Used to refresh an instance of this class when the type changes.
		/// </summary>
		public UIType SystemUIType
		{
			get { return _systemUIType; }
			set
			{
				// PropertyChanged is raised only on an actual change, with the matching name
				// constant.
				if (_systemUIType != value)
				{
					_systemUIType = value;
					if (PropertyChanged != null)
					{
						this.PropertyChanged(this, new PropertyChangedEventArgs(SystemUITypePropertyName));
					}
				}
			}
		}

		/// <summary>
		/// Application Type property. Used to refresh an instance of this class when the type changes.
		/// </summary>
		public ApplicationType SystemApplicationType
		{
			get { return _systemApplicationType; }
			set
			{
				if (_systemApplicationType != value)
				{
					_systemApplicationType = value;
					if (PropertyChanged != null)
					{
						this.PropertyChanged(this, new PropertyChangedEventArgs(SystemApplicationTypePropertyName));
					}
				}
			}
		}

		/// <summary>
		/// Get the current list of System Manater assembly names that are installed
		/// </summary>
		public string[] InstalledSystemManagerAssemblies
		{
			get
			{
				// The array is returned as is, not copied, so callers share it.
				return _systemManagerAssemblies;
			}
		}

		/// <summary>
		/// Get the current file path that are installed 
		/// </summary>
		public string InstalledAdapterPath
		{
			get
			{
				try
				{
					IEnvironmentService service = (IEnvironmentService)((IServiceProvider)TelvarenPlatformServices.GetPlatform()).GetService(typeof(IEnvironmentService));
					// With the environment service, the path is rooted at the add-on install root
					// and ends with a backslash. Without it, or if the lookup throws, the bare
					// relative folder is returned with no trailing separator.
					return service == null ? _adapterFolder : Path.Combine(service.GetInstallAddOnRootPath(),_adapterFolder) + @"\";
				}
				catch
				{
					return _adapterFolder;
				}
			}
		}

		private readonly CultureInfo[] _installedCultures;
		/// <summary>
		/// Get the list of installed CultureInfos
		/// </summary>
		public CultureInfo[] InstalledCultures
		{
			get
			{
				return _installedCultures;
			}
		}

		private CultureInfo _selectedCulture;
		/// <summary>
		/// Get or set the currently selected culture.
		/// </summary>
		public CultureInfo CurrentCulture
		{
			get { return _selectedCulture; }
			set
			{
				// Null is rejected, with the property name as the parameter name.
				if (value == null)
				{
					throw new System.ArgumentNullException(CulturePropertyName);
				}
				else if (object.ReferenceEquals(_selectedCulture, value) == false && object.ReferenceEquals(value, _selectedCulture) == false)
				{
					_selectedCulture = value;
					if (PropertyChanged != null)
					{
						this.PropertyChanged(this, new PropertyChangedEventArgs(CulturePropertyName));
					}
				}
			}
		}

		private readonly string _systemSystemManager;
		/// <summary>
		/// Get the system manager of the system
		/// </summary>
		public string TelvarenSystemSystemManager
		{
			get
			{
				return _systemSystemManager;
			}
		}

		private bool _useRunModeTerminology;
		public bool UseRunModeTerminology
		{
			get
			{
				return _useRunModeTerminology;
			}
			set
			{
				if (_useRunModeTerminology != value)
				{
					_useRunModeTerminology = value;
					if (PropertyChanged != null)
					{
						PropertyChanged(this, new PropertyChangedEventArgs(UseRunModeTerminologyPropertyName));
					}
				}
			}
		}
		#endregion

		#region INotifyPropertyChanged

		/// TelvarenConfigurationSource: an event handler for the configuration data changes
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion 

		#endregion
	}
}

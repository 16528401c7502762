using System;
using Cognex.Telvaren;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using System.Globalization;
using System.IO;
using System.ComponentModel;


namespace Cognex.Telvaren.ComponentModel.Implementation
{
	/// <summary>
	/// This class implements ITelvarenConfigurationSource and must be handed to the TelvarenConfigurationService for configuration to work.
	/// </summary>
	public abstract class TelvarenPropertyConfiguration : ITelvarenConfigurationSource
	{
		/// <summary>
		/// Name of SystemUIType property.
		/// </summary>
		public const string SystemUITypePropertyName = "SystemUIType";

		/// <summary>
		/// Name of SystemApplicationType property.
		/// </summary>
		public const string SystemApplicationTypePropertyName = "SystemApplicationType";

		/// <summary>
		/// Name of CurrentCulture property.
		/// </summary>
		public const string CulturePropertyName = "CurrentCulture";

		/// <summary>
		/// Name of UseRunModeTerminology property.
		/// </summary>
		public const string UseRunModeTerminologyPropertyName = "UseRunModeTerminology";

		private UIType _systemUIType;
		private ApplicationType _systemApplicationType;
		private readonly String[] _systemManagerAssemblies;
		private readonly CultureInfo[] _installedCultures;
		private CultureInfo _selectedCulture;
		private readonly String _systemSystemManager;
		private readonly String _adapterFolder;
		private bool _useRunModeTerminology;

		/// <summary>
		/// Initializes a new instance of the <see cref="TelvarenPropertyConfiguration"/> class.
		/// </summary>
		/// <param name="uiType">Type of the UI.</param>
		/// <param name="systemApplicationType">Type of the system application.</param>
		/// <param name="systemManagerAssemblies"></param>
		/// <param name="adapterFolder">the name of the folder, relative to the installed folder of the system</param>
		/// <param name="cultures">The cultures.</param>
		/// <param name="selectedCulture">The selected culture.</param>
		/// <param name="telvarenSystemSystemManager">The TELVAREN system system manager.</param>
		public TelvarenPropertyConfiguration( UIType uiType,
			 ApplicationType systemApplicationType,
			 String[] systemManagerAssemblies,
			 String adapterFolder,
			 CultureInfo[] cultures,
			 CultureInfo selectedCulture,
			 String telvarenSystemSystemManager )
		{
			_systemUIType = uiType;
			_systemApplicationType = systemApplicationType;
			_systemManagerAssemblies = systemManagerAssemblies;
			_adapterFolder = adapterFolder;
			_installedCultures = cultures;
			_selectedCulture = selectedCulture;
			_systemSystemManager = telvarenSystemSystemManager;
		}

		#region ITelvarenConfigurationSource Members

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;



		/// <summary>
		/// Gets or sets the system UI type.
		/// </summary>
		/// <value>The system UI type.</value>
		public UIType SystemUIType
		{
			get
			{
				return _systemUIType;
			}
			set
			{
				if( _systemUIType != value )
				{
					_systemUIType = value;
					if( PropertyChanged != null )
					{
						PropertyChanged( this, new PropertyChangedEventArgs( TelvarenPropertyConfiguration.SystemUITypePropertyName ) );
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the type of the system application.
		/// </summary>
		/// <value>The type of the system application.</value>
		public ApplicationType SystemApplicationType
		{
			get
			{
				return _systemApplicationType;
			}
			set
			{
				if( _systemApplicationType != value )
				{
					_systemApplicationType = value;
					if( PropertyChanged != null )
					{
						PropertyChanged( this, new PropertyChangedEventArgs( TelvarenPropertyConfiguration.SystemApplicationTypePropertyName ) );
					}
				}
			}
		}

		/// <summary>
		/// Gets the installed system manager assemblies.
		/// </summary>
		/// <value>The installed system manager assemblies.</value>
		public string[] InstalledSystemManagerAssemblies
		{
			get
			{
				return _systemManagerAssemblies;
			}
		}

		/// <summary>
		/// Gets the absolute path to the installed adapters folder, below the add-on root path.
		/// </summary>
		/// <value>The installed adapter folder, ending with a backslash.</value>
		public string InstalledAdapterPath
		{
			get
			{
				try
				{
					IEnvironmentService e //get IEnvironmentService out of the service section
						 = TelvarenPlatformServices.GetService<IEnvironmentService>();

					return (e == null) ? _adapterFolder : Path.Combine( e.GetInstallAddOnRootPath(), _adapterFolder ) + "\\";
				}
				catch
				{
					return _adapterFolder; //avoid exception if environment service is NOT available
				}
			}
		}

		/// <summary>
		/// Gets an array of the installed <see cref="System.Globalization.CultureInfo"/> objects.
		/// </summary>
		/// <value>The installed cultures.</value>
		public CultureInfo[] InstalledCultures
		{
			get
			{
				return _installedCultures;
			}
		}


		/// <summary>
		/// Gets or sets the selected <see cref="System.Globalization.CultureInfo"/>.
		/// </summary>
		/// <value>The current culture.</value>
		/// <exception cref="ArgumentNullException">If the set value is null.</exception>
		public CultureInfo CurrentCulture
		{
			get
			{
				return _selectedCulture;
			}
			set
			{
				if( value == null )
				{
					throw new ArgumentNullException( TelvarenPropertyConfiguration.CulturePropertyName );
				}
				if( !ReferenceEquals( _selectedCulture, value ) && !ReferenceEquals( value, _selectedCulture ) )
				{
					_selectedCulture = value;
					if( PropertyChanged != null )
					{
						PropertyChanged( this, new PropertyChangedEventArgs( TelvarenPropertyConfiguration.CulturePropertyName ) );
					}
				}
			}
		}

		/// <summary>
		/// Gets the TELVAREN system, default System Manager assembly, which always should be included in the TelvarenEnvironment.
		/// </summary>
		/// <value>The TELVAREN system system manager.</value>
		public string TelvarenSystemSystemManager
		{
			get
			{
				return _systemSystemManager;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [use run mode terminology].
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [use run mode terminology]; otherwise, <c>false</c>.
		/// </value>
		public bool UseRunModeTerminology
		{
			get
			{
				return _useRunModeTerminology;
			}
			set
			{
				if( _useRunModeTerminology != value )
				{
					_useRunModeTerminology = value;
					if( PropertyChanged != null )
					{
						PropertyChanged( this, new PropertyChangedEventArgs( TelvarenPropertyConfiguration.UseRunModeTerminologyPropertyName ) );
					}
				}
			}
		}

		#endregion
	}
}

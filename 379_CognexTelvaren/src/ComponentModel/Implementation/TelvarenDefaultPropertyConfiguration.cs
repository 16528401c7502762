using System;
using Cognex.Telvaren;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
	/**
		@ingroup Installation
		Specifies the default property configuration for a client platform.
	*/

	public class TelvarenDefaultPropertyConfiguration : TelvarenPropertyConfiguration
	{
		public static string[] DefaultSystemManagerAssemblies
		{
			get
			{
				lock ( typeof( TelvarenDefaultPropertyConfiguration ) )
				{
					if ( __managerAssemblies == null )
						__managerAssemblies = new System.Collections.Generic.List<string> {
							"Cognex.Telvaren.InSight",
							"Cognex.Telvaren.Intellect",
							"Cognex.Telvaren.VisionView",
							"Cognex.Telvaren.DataMan",
							"Cognex.Telvaren.Checker",
							"Cognex.Telvaren.CioMicro",
							"Cognex.Telvaren.TestSystem",
						}.ToArray();

					return __managerAssemblies;
				}
			}
		}

		private static string[] __managerAssemblies = null;

		private static System.Globalization.CultureInfo[] __installedCultures;

		public static System.Globalization.CultureInfo[] DefaultCultures
		{
			get
			{
				lock ( typeof( TelvarenDefaultPropertyConfiguration ) )
				{
					if ( __installedCultures == null )
					{
						System.Collections.Generic.List<System.Globalization.CultureInfo> cultures =
							new System.Collections.Generic.List<System.Globalization.CultureInfo>();

						AddSupportedCulture( cultures, "en-US" );
						AddSupportedCulture( cultures, "ja-JP" );
						AddSupportedCulture( cultures, "zh-CN" );
						AddSupportedCulture( cultures, "ko-KR" );
						AddSupportedCulture( cultures, "de-DE" );
						AddSupportedCulture( cultures, "es-ES" );
						AddSupportedCulture( cultures, "fr-FR" );
						AddSupportedCulture( cultures, "it-IT" );
						AddSupportedCulture( cultures, "pt-PT" );

						__installedCultures = cultures.ToArray();
					}
				}

				return __installedCultures;
			}
		}

		private static void AddSupportedCulture( System.Collections.Generic.List<System.Globalization.CultureInfo> list, string name )
		{
			try
			{
				System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo( name );
				System.Globalization.NumberFormatInfo ni = culture.NumberFormat; // this is to flush out unsupported cultures because .NET 4.0 assumed we would install all versions

				list.Add( culture );
			}
			catch ( Exception )
			{ }
		}

		private static string __systemSystemManager = "Cognex.Telvaren.Core.TelvarenSystemManager"; // i.e. this assembly

		/// <summary>
		/// Specify a client platform.
		/// </summary>
		/// <param name="culture">The CultureInfo to configure; if null (by default), uses the default culture for the current thread.</param>
		/// <param name="systemUIType">The UI type to configure for this client.</param>
		/// <param name="systemApplicationType">The application type to configure for this client.</param>
		public TelvarenDefaultPropertyConfiguration
			(System.Globalization.CultureInfo culture, Cognex.Telvaren.UIType systemUIType, Cognex.Telvaren.ApplicationType systemApplicationType)
			: base( systemUIType, systemApplicationType, DefaultSystemManagerAssemblies, __adapterFolder, DefaultCultures, culture, __systemSystemManager )
		{}

		private static string __adapterFolder = "Adapters";
	}
}

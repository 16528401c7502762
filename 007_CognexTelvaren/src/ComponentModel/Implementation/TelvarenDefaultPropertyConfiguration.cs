using System;
using System.Collections.Generic;
using System.Globalization;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
	/// <summary>
	/// Defines a built-in implementation of the required configuration objects.
	/// </summary>
	/// <remarks>The default settings list the system manager assemblies for InSight, Intellect, VisionView, DataMan,
	/// Checker, CioMicro and a test system, and the cultures en-US, ja-JP, zh-CN, ko-KR, de-DE, es-ES, fr-FR, it-IT
	/// and pt-PT, as far as they are available on the device.
	/// </remarks>
	public class TelvarenDefaultPropertyConfiguration : TelvarenPropertyConfiguration
	{
		private static string[] __managerAssemblies;
		private static CultureInfo[] __installedCultures;
		private static string __adapterFolder = "Adapters";
		private static string __systemSystemManager = "Cognex.Telvaren.Core.TelvarenSystemManager";

		/// <summary>
		/// Gets the assemblies that contain the default <see cref="ITelvarenSystemManager"/> objects.
		/// </summary>
		/// <value>The default system manager assemblies.</value>
		public static string[] DefaultSystemManagerAssemblies
		{
			get
			{
				lock( typeof( TelvarenDefaultPropertyConfiguration ) )
				{
					if( __managerAssemblies == null )
					{
						List<String> assemblies = new List<String>();

						assemblies.Add( "Cognex.Telvaren.InSight" );
						assemblies.Add( "Cognex.Telvaren.Intellect" );
						assemblies.Add( "Cognex.Telvaren.VisionView" );
						assemblies.Add( "Cognex.Telvaren.DataMan" );
						assemblies.Add( "Cognex.Telvaren.Checker" );
						assemblies.Add( "Cognex.Telvaren.CioMicro" );
						assemblies.Add( "Cognex.Telvaren.TestSystem" );

						__managerAssemblies = assemblies.ToArray();
					}
					return __managerAssemblies;
				}
			}
		}

		/// <summary>
		/// Gets the default cultures supported the installation.
		/// </summary>
		/// <value>The default cultures.</value>
		public static CultureInfo[] DefaultCultures
		{
			get
			{
				lock( typeof( TelvarenDefaultPropertyConfiguration ) )
				{
					if( __installedCultures == null )
					{
						List<CultureInfo> cultures = new List<CultureInfo>();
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


		private static void AddSupportedCulture( List<CultureInfo> list, string name )
		{
			try
			{
				CultureInfo ci = new CultureInfo( name );
				#pragma warning disable 168
				NumberFormatInfo nfi = ci.NumberFormat;
				#pragma warning restore 168
				list.Add( ci );
			}
			catch
			{
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TelvarenDefaultPropertyConfiguration"/> class.
		/// </summary>
		/// <param name="culture">The culture.</param>
		/// <param name="systemUIType">Type of the system UI.</param>
		/// <param name="systemApplicationType">Type of the system application.</param>
		public TelvarenDefaultPropertyConfiguration( System.Globalization.CultureInfo culture, UIType systemUIType, ApplicationType systemApplicationType ) :
			 base( systemUIType, systemApplicationType, DefaultSystemManagerAssemblies, __adapterFolder, DefaultCultures, culture, __systemSystemManager )
		{
		}
	}
}

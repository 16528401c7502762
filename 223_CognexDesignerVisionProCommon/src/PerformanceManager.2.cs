/*
 * Checks that VisionPro is installed and reads the Designer license state, turning the result into
 * a user-facing message that is empty when the requested runtime mode is allowed. Start checks the
 * VPRO_ROOT variable and the CogCommonDisplay assembly, then hands off to DesignerStatus.
 * DesignerStatus fills the static license fields through GetDesignerBits and sets
 * designerLicenseError. Optimized runs DesignerStatus again for the current runtime mode, so every
 * read refreshes the shared static fields.
 */
using System;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Common.Properties;
using Cognex.ServiceLocator;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Common
{
	using Resources = Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	public class PerformanceManager
	{
		/// <summary>
		/// True when the DesignerRuntime license state is exactly Licensed.
		/// </summary>
		private static bool designerLicenseDeployOnly;

		/// <summary>
		/// True when the DesignerDevelop license state is exactly Licensed.
		/// </summary>
		private static bool designerLicenseDevelopment;

		/// <summary>
		/// Set by DesignerStatus when a development license is present without a deploy license,
		/// and returned by Optimized when no message is produced.
		/// </summary>
		private static bool designerLicenseError;

		private static bool designerLicenseExpired;

		/// <summary>
		/// Returns true whenever DesignerStatus yields a message, so any license problem also
		/// counts as Optimized.
		/// </summary>
		public static bool Optimized
		{
			get
			{
				if (string.IsNullOrEmpty(DesignerStatus(((IServiceLocator)Locator.Current).GetInstance<IRuntime>().Mode == RuntimeMode.Deploy)))
				{
					return designerLicenseError;
				}
				return true;
			}
		}

		public static string Start(RuntimeMode mode)
		{
			// Reset first so that the early returns below leave the flag false.
			designerLicenseError = false;
			// Only checks that the variable exists, so an empty value passes.
			if (Environment.GetEnvironmentVariable("VPRO_ROOT") == null)
			{
				return Resources.TheVPRO_ROOTEnvironmentVariableIsNotSetPlease;
			}
			Assembly assembly = null;
			try
			{
				// Loading can fail by throwing or by returning null, and both cases give the same
				// message.
				assembly = Assembly.LoadWithPartialName("Cognex.VisionPro.CogCommonDisplay");
			}
			catch (Exception)
			{
				return Resources.PleaseInstallTheSupportedVersionOfVisionPro;
			}
			if (assembly == null)
			{
				return Resources.PleaseInstallTheSupportedVersionOfVisionPro;
			}
			return DesignerStatus(mode == RuntimeMode.Deploy);
		}

		/// <summary>
		/// A true runtime argument means deploy mode. Expiry is checked before the mode rules, so
		/// an expiration warning on either feature blocks both modes.
		/// </summary>
		private static string DesignerStatus(bool runtime)
		{
			try
			{
				GetDesignerBits(out designerLicenseDeployOnly, out designerLicenseDevelopment, out designerLicenseExpired);
			}
			catch (Exception)
			{
				// Each failure message is built from a resource text, a looked-up separator string
				// and the license help text.
				return Resources.TheLicenseHasNotBeenFound + dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(1744) + Resources.LicenseHelp;
			}
			if (designerLicenseExpired)
			{
				return string.Concat(Resources.TheLicenseHasExpired, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(1744), Resources.LicenseHelp);
			}
			if (runtime)
			{
				// Deploy mode requires the development license, so having the deploy license alone
				// gives the not-enabled message.
				if (!designerLicenseDevelopment)
				{
					return string.Concat(Resources.TheLicenseIsNotEnabled, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(1744), Resources.LicenseHelp);
				}
				// With only the development license the flag is true, and with both licenses it is
				// false.
				designerLicenseError = !designerLicenseDeployOnly;
				return string.Empty;
			}
			// Outside deploy mode, the deploy license alone is enough.
			if (designerLicenseDeployOnly)
			{
				designerLicenseError = false;
				return string.Empty;
			}
			if (!designerLicenseDevelopment)
			{
				return string.Concat(Resources.TheLicenseIsNotEnabled, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(1744), Resources.LicenseHelp);
			}
			// A development-only license outside deploy mode passes but sets the flag.
			designerLicenseError = true;
			return string.Empty;
		}

		internal static void GetDesignerBits(out bool deploy, out bool development, out bool expired)
		{
			// ExpirationWarning is not Licensed, so a feature in that state counts as unlicensed
			// as well as expired.
			CogLicenseResultConstants cogLicenseResultConstants = CogLicense.CheckLicenseState(CogLicenseConstants.DesignerRuntime);
			CogLicenseResultConstants cogLicenseResultConstants2 = CogLicense.CheckLicenseState(CogLicenseConstants.DesignerDevelop);
			deploy = cogLicenseResultConstants == CogLicenseResultConstants.Licensed;
			development = cogLicenseResultConstants2 == CogLicenseResultConstants.Licensed;
			expired = (cogLicenseResultConstants == CogLicenseResultConstants.ExpirationWarning || cogLicenseResultConstants2 == CogLicenseResultConstants.ExpirationWarning);
		}
	}
}

/*
 * Builds device-side paths for a certificate ID. The certificate path joins RootPath, a fixed
 * literal and the ID, and the PEM path appends the same literal and PemSuffix to that result.
 */
using System.Runtime.CompilerServices;

namespace Cognex.Utilities.Sdk.API.TrustedCert
{
    internal static class CertificateServiceHelper
    {
        internal const string BeginCertificate = "-----BEGIN CERTIFICATE-----";
		internal static readonly string RootPath;
		internal static readonly string PemSuffix;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetCertPath(string certID)
		{
			return RootPath + "v3.0" + certID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetPemPath(string certID)
		{
			return GetCertPath(certID) + "v3.0" + PemSuffix;
		}
    }
}

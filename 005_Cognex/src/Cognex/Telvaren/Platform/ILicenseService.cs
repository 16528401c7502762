/*
 * Answers license checks per key and version, and signals license state changes.
 */
using System;

namespace Cognex.Telvaren.Platform
{
	public interface ILicenseService
	{
		event EventHandler LicenseStateChanged;

		bool IsLicensed(string licenseKey, string version);
	}
}

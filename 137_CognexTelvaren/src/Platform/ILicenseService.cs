/*
 * Checks a license key against a version and signals changes in license state.
 */
using System;

namespace Cognex.Telvaren.Platform
{
    public interface ILicenseService
    {
        event EventHandler LicenseStateChanged;

        bool IsLicensed(String licenseKey, string version);
    }
}

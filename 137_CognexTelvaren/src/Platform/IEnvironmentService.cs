/*
 * Declares platform queries for the command line, application path, settings paths and storage
 * roots, with setters for both settings paths.
 */
using System;

namespace Cognex.Telvaren.Platform
{
    public interface IEnvironmentService
    {
        String GetCommandLine();
        String GetApplicationFileName();
        String GetApplicationPath();
        String GetApplicationSettingsPath();
        void SetApplicationSettingsPath(String path);
        String GetSystemSettingsPath();
        bool SetSystemSettings(String path);
        String GetUSBRootPath();
        String GetInternalRootPath();
        String GetInstallAddOnRootPath();
    }
}

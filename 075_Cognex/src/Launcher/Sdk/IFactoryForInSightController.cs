/*
 * Extends IFactory with one parameterless creation method for each In-Sight Controller service,
 * covering login, user, time, FFP and camera configuration, state, startup state, file system and
 * touch screen calibration.
 */
using System;
using Cognex.Launcher.Sdk.InSightController;

namespace Cognex.Launcher.Sdk
{
    public interface IFactoryForInSightController : IFactory, IDisposable
    {
        ILoginServiceForInSightController CreateLoginServiceForInSightController();

        IUserConfigurationServiceForInSightController CreateUserConfigurationServiceForInSightController();

        ITimeConfigurationServiceForInSightController CreateTimeConfigurationServiceForInSightController();

        /// <summary>
        /// Unlike most members here, the returned type has no ForInSightController suffix; only the
        /// method name ties it to the controller.
        /// </summary>
        IFfpConfigurationService CreateFfpConfigurationServiceForInSightController();

        IStateServiceForInSightController CreateStateServiceForInSightController();

        IFileSystemService CreateFileSystemForInSightController();

        IStartupStateServiceForInSightController CreateStartupStateServiceForInSightController();

        ITouchScreenCalibrationService CreateTouchScreenCalibrationServiceForInSightController();

        ICameraConfigurationService CreateCameraConfigurationServiceForInSightController();
    }
}

/*
 * Builds per-machine, per-user and documents folder paths by putting the system name from
 * ISystemInformation under a special folder, with the display version added as a further level
 * when asked. The paths are only composed, not created on disk.
 */
using System.Composition;
using System.IO;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;

namespace Cognex.Designer.VisionPro.Implementation
{
    [Shared]
    [Export(typeof(IApplicationFolders))]
    public class VisionProUserFolders : IApplicationFolders
    {
        #region IApplicationFolders Implementation
        [ImportingConstructor]
        public VisionProUserFolders(ISystemInformation sysInfo)
        {
            _sysInfo = sysInfo;
        }

        /// <summary>
        /// With versionSpecific true the result is CommonApplicationData, then Name, then
        /// DisplayVersion; with false it stops at Name.
        /// </summary>
        public string GetCommonAppDataFolder(bool versionSpecific)
        {
            string commonAppDataFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), _sysInfo.Name);

            return versionSpecific ? Path.Combine(commonAppDataFolder, _sysInfo.DisplayVersion) : commonAppDataFolder;
        }

        public string GetPrivateUserDataFolder(bool versionSpecific)
        {
            string privateUserDataFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), _sysInfo.Name);

            return versionSpecific ? Path.Combine(privateUserDataFolder, _sysInfo.DisplayVersion) : privateUserDataFolder;
        }

        /// <summary>
        /// Has no version level, so every version shares this folder.
        /// </summary>
        public string GetPublicUserDataFolder()
        {
            return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), _sysInfo.Name);
        }
        #endregion

        private readonly ISystemInformation _sysInfo;
    }
}

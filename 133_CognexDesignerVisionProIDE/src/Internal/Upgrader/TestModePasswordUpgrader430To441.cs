using System;
using System.Composition;
using System.Text;
using System.Threading.Tasks;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Launcher.Sdk.Internal;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader;
using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources; // a namespace Resources would hide it

/// <summary>
/// Provides project version compatibility upgrader between designer version 4.3.0 to 4.4.1
/// <br/> 1. Change TestModePassword encryption algorithm from PasswordDeriveBytes to Aes.
/// </summary>
[Export(typeof(IProjectUpgrader))]
public class TestModePasswordUpgrader430To441 : IProjectUpgrader
{
    private readonly VproGeneralSettings _vproGeneralSettings;
    private readonly bool _requiresPostLoadUpgrader;
    private readonly bool _requiresPreLoadUpgrader;

    /// <summary>
    /// Provide information if the project needs to be upgraded after loading.
    /// </summary>
    public bool RequiresPostLoadUpgrade => _requiresPostLoadUpgrader;

    /// <summary>
    /// Provide information if the project needs to be upgraded before loading.
    /// </summary>
    public bool RequiresPreLoadUpgrade => _requiresPreLoadUpgrader;

    /// <summary>
    /// Upgrade the project after it is loaded.
    /// </summary>
    /// <param name="progress">Reports progress upgrade.</param>
    /// <returns>Task object.</returns>
    public Task<ProjectUpgradeResult> PostLoadUpgradeAsync(Progress<ProjectUpgradeProgress> progress)
    {
        return Task.Factory.StartNew(this.UpgradePost);
    }

    /// <summary>
    /// Upgrade the project before it is loaded.
    /// </summary>
    /// <param name="progress">Reports progress upgrade.</param>
    /// <returns>Task object.</returns>
    public Task<ProjectUpgradeResult> PreLoadUpgradeAsync(Progress<ProjectUpgradeProgress> progress)
    {
        return Task.Factory.StartNew(this.UpgradePre);
    }

    private ProjectUpgradeResult UpgradePost()
    {
        var result = new ProjectUpgradeResult();

        // PasswordDeriveBytes cannot decrypt on a different machine, ToInsecureString will return an empty string.
        var insecurePassword = SecureStrings.ToInsecureString(SecureStrings.DecryptString(_vproGeneralSettings.TestModePassword));

        if (!string.IsNullOrEmpty(_vproGeneralSettings.TestModePassword))
        {
            if (!string.IsNullOrEmpty(insecurePassword))
            {
                // Use AES to encrypt it.
                _vproGeneralSettings.TestModePassword = ProtectionHelper.EncryptString(insecurePassword, Encoding.ASCII.GetBytes("TestModePassword"), new byte[16]);

                // Create 'Main menu -> Test Mode -> TestMode password changed' action.
                result.Actions = new[]
                    {
                        new ProjectUpgradeAction
                            {
                                Result = ActionResult.Success,
                                Category = Resources.TestModePasswordConfiguration,
                                Message = Resources.TestModePasswordSavedInNewFormat,
                                Details = Resources.TestModePasswordDecrypted
                            }
                    };
            }
            else
            {
                // Wrong user account (Windows account used to unprotect the encrypted key), not going to decrypt the password.
                // But still save it in new format.
                _vproGeneralSettings.TestModePassword = string.Empty;

                // Create 'Main menu -> Test Mode -> TestMode password changed' action.
                result.Actions = new[]
                    {
                        new ProjectUpgradeAction
                            {
                                Result = ActionResult.Failed,
                                Category = Resources.TestModePasswordConfiguration,
                                Message = Resources.TestModePasswordMustBeReconfigured,
                                Details = Resources.WrongUserAccount
                            }
                    };
            }
        }
        else
        {
            // Create 'Main menu -> Test Mode -> TestMode password changed' action.
            result.Actions = new[]
                {
                    new ProjectUpgradeAction
                        {
                            Result = ActionResult.Success,
                            Category = Resources.TestModePasswordConfiguration,
                            Message = Resources.TestModePasswordSavedInNewFormat,
                            Details = Resources.NoTestModePassword
                        }
                };
        }

        return result;
    }

    private ProjectUpgradeResult UpgradePre()
    {
        // Nothing to do here.
        throw new NotSupportedException();
    }
}

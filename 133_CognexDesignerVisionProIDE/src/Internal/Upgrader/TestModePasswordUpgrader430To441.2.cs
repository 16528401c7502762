/*
 * Post-load upgrader that rewrites the stored test-mode password in a new encrypted form and
 * reports exactly one action. An empty stored value gives a success with nothing to convert. A
 * value that decrypts with SecureStrings to non-empty text is re-encrypted with ProtectionHelper
 * using a constant salt and a 16-byte array, and reported as a success. Any other value is cleared
 * and reported as failed, so the password must be configured again. Pre-loading is not supported:
 * the returned task faults with NotSupportedException.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Interfaces.ObjectModel;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.VisionPro.Internal;
using System;
using System.Composition;
using System.Text;
using System.Threading.Tasks;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    [Export(typeof(IProjectUpgrader))]
    public class TestModePasswordUpgrader430To441 : IProjectUpgrader
    {
        readonly VproGeneralSettings m_settings;
        readonly bool requiresPostLoadUpgrade = true;
        readonly bool requiresPreLoadUpgrade = false;

        public bool RequiresPostLoadUpgrade { get { return requiresPostLoadUpgrade; } }
        public bool RequiresPreLoadUpgrade { get { return requiresPreLoadUpgrade; } }

        public Task<ProjectUpgradeResult> PostLoadUpgradeAsync(Progress<ProjectUpgradeProgress> progress)
        {
            return Task.Factory.StartNew(() =>
            {
                var result = new ProjectUpgradeResult();
                ProjectUpgradeAction action;
                // Decryption runs before the emptiness check below, so it is attempted even when
                // the setting is empty; its result is used only by the second branch.
                var testModePassword = SecureStrings.ToInsecureString(SecureStrings.DecryptString(m_settings.TestModePassword));
                // The test is on the raw stored setting, not the decrypted text, so an empty
                // setting is reported as having no password.
                if (string.IsNullOrEmpty(m_settings.TestModePassword))
                {
                    action = new ProjectUpgradeAction();
                    action.Result = ActionResult.Success;
                    action.Category = Resources.TestModePasswordConfiguration;
                    action.Message = Resources.TestModePasswordSavedInNewFormat;
                    action.Details = Resources.NoTestModePassword;
                }
                else if (!string.IsNullOrEmpty(testModePassword))
                {
                    m_settings.TestModePassword = ProtectionHelper.EncryptString(testModePassword, Encoding.ASCII.GetBytes("FixSalt"), new byte[16]);

                    action = new ProjectUpgradeAction();
                    action.Result = ActionResult.Success;
                    action.Category = Resources.TestModePasswordConfiguration;
                    action.Message = Resources.TestModePasswordSavedInNewFormat;
                    action.Details = Resources.TestModePasswordDecrypted;
                }
                else 
                {
                    // Reached when a stored value exists but decrypts to null or empty text; the
                    // old value is discarded rather than kept.
                    m_settings.TestModePassword = string.Empty;

                    action = new ProjectUpgradeAction();
                    action.Result = ActionResult.Failed;
                    action.Category = Resources.TestModePasswordConfiguration;
                    action.Message = Resources.TestModePasswordMustBeReconfigured;
                    action.Details = Resources.WrongUserAccount;
                }
                result.Actions = new ProjectUpgradeAction[] { action };
                return result;
            });
        }

        public Task<ProjectUpgradeResult> PreLoadUpgradeAsync(Progress<ProjectUpgradeProgress> progress)
        {
            // Unlike the task-start upgrader, the exception is raised inside the task, so callers
            // see it only when they await or inspect the result.
            return Task.Factory.StartNew<ProjectUpgradeResult>(() =>
            {
                throw new System.NotSupportedException();
            });
        }
    }
}

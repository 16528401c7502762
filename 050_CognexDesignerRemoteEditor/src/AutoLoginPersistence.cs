/*
 * Saves, loads and deletes a username and password stored together under one editor preferences
 * key, getting the preferences service from the service locator on each call. Each value is
 * encrypted on its own and the two are joined with a newline. Loading splits on that newline and
 * decrypts each part.
 */
using Cognex.ServiceLocator;
using Cognex.Designer.Editor;
using System;
using System.Security;
using Cognex.Designer.Utils;
using Cognex.Launcher.Sdk.Internal; // SecureStrings (part 075)

namespace Cognex.Designer.Remote.Editor
{
    /// <summary>
    /// Manages storage of auto login settings (username and password).
    /// </summary>
    public abstract class AutoLoginPersistence
    {    
        private static string preferencesKey = "IsAutoLogin";    
        public static void SaveAutoLoginInfo(string username, string password)
        {
            IEditorPreferences editorPreferences = Locator.Current.GetInstance<IEditorPreferences>();

            // Load takes the first two newline-separated parts, so neither encrypted value may
            // contain a newline.
            editorPreferences.StoreValue(preferencesKey, SecureStrings.EncryptString(SecureStrings.ToSecureString(username)) + '\n' + SecureStrings.EncryptString(SecureStrings.ToSecureString(password)));
        }

        public static void DeleteAutoLoginInfo()
        {
            Locator.Current.GetInstance<IEditorPreferences>().RemoveValue(preferencesKey);
        }

        public static void LoadAutoLoginInfo(out string username, out string password)
        {        
            IEditorPreferences editorPreferences = Locator.Current.GetInstance<IEditorPreferences>();
            try
            {
                // Any exception in this block, such as a stored value without a newline making
                // loginInfo[1] out of range, is caught.
                string[] loginInfo = editorPreferences.RetrieveValue<string>(preferencesKey).Split('\n');
                username = SecureStrings.ToInsecureString(SecureStrings.DecryptString(loginInfo[0]));
                password = SecureStrings.ToInsecureString(SecureStrings.DecryptString(loginInfo[1]));
            }
            catch (Exception)
            {
                // Both out values must be assigned, so a failure yields empty strings for both.
                username = string.Empty;
                password = string.Empty;
            }
        }
    }
}

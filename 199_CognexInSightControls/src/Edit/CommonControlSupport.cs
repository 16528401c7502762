using System;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Linq;

using Cognex.Common;
using Cognex.Explorer.Framework;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess.Internal;

using ComboBox = Cognex.InSight.Controls.UI.DropDownList;
using TextBox = System.Windows.Forms.TextBox;

namespace Cognex.InSight.Controls.Edit
{
    /// <summary>
    /// This class is used to implement common behavior of user controls, which will be derived from
    /// multiple derived classes. For example ip addresses, subnets and gateways should all be based
    /// on the same base class. Anything that we put in here will be common to each user control
    /// derived from it.
    /// </summary>
    public static class CommonControlSupport
    {
        /// <summary>Validates key presses for cut, paste, copy and select all.  Use this method to ignore all keystrokes
        /// other than cut, paste, copy and select all.  This method will also cut, paste, copy and select all,
        /// depending on the key passed in.  This differs from the <see cref="ValidateKeyDownForCutCopyPaste(CommonControlSupportInfo, KeyEventArgs)"/>
        /// in that this will examine the type of the input and create the appropriate <see cref="CommonControlSupportInfo"/> object for it.
        /// If the type is unknown, an exception will be thrown.
        /// </summary>
        /// <param name="control">The object to validate cut, paste, copy and select all keys for.  Can be one of the following types of objects:
        /// System.Windows.Forms.TextBox, Cognex.InSight.Controls.UI.TextBox, Cognex.InSight.Controls.UI.DropDownList.
        /// If it is any other type, an exception will be thrown.</param>
        /// <param name="e">The key event</param>
        public static void ValidateKeyDownForCutCopyPaste(object control, KeyEventArgs e)
        {
            // The checks are not chained with else, so a control matching more than one of these
            // types ends up with the last matching wrapper.
            CommonControlSupportInfo info = null;
            if (control is TextBox)
            {
                info = new TextBoxCommonControlSupportInfo((TextBox)control);
            }
            if (control is Cognex.InSight.Controls.UI.TextBox)
            {
                info = new UITextBoxCommonControlSupportInfo((Cognex.InSight.Controls.UI.TextBox)control);
            }
            if (control is ComboBox)
            {
                info = new DropDownListCommonControlSupportInfo((ComboBox)control);
            }
            // Any other control type throws rather than letting keystrokes through unvalidated.
            if (info == null)
                throw new Exception("Unknown object type for ValidateKeyDownForCutCopyPaste");
            ValidateKeyDownForCutCopyPaste(info, e);
        }

        /// <summary>Validates key presses for cut, paste, copy and select all.  Use this method to ignore all keystrokes
        /// other than cut, paste, copy and select all.  This method will also cut, paste, copy and select all,
        /// depending on the key passed in.</summary>
        /// <param name="textBox">The TextBox to validate cut, paste, copy and select all keys for.</param>
        /// <param name="e">The key event</param>
        public static void ValidateKeyDownForCutCopyPaste(TextBox textBox, KeyEventArgs e)
        {
            ValidateKeyDownForCutCopyPaste(new TextBoxCommonControlSupportInfo(textBox), e);
        }

        /// <summary>Validates key presses for cut, paste, copy and select all.  Use this method to ignore all keystrokes
        /// other than cut, paste, copy and select all.  This method will also cut, paste, copy and select all,
        /// depending on the key passed in.</summary>
        /// <param name="textBox">The TextBox to validate cut, paste, copy and select all keys for.</param>
        /// <param name="e">The key event</param>
        public static void ValidateKeyDownForCutCopyPaste(Cognex.InSight.Controls.UI.TextBox textBox, KeyEventArgs e)
        {
            ValidateKeyDownForCutCopyPaste(new UITextBoxCommonControlSupportInfo(textBox), e);
        }

        /// <summary>Validates key presses for cut, paste, copy and select all.  Use this method to ignore all keystrokes
        /// other than cut, paste, copy and select all.  This method will also cut, paste, copy and select all,
        /// depending on the key passed in.</summary>
        /// <param name="dropDownList">The DropDownList to validate cut, paste, copy and select all keys for.</param>
        /// <param name="e">The key event</param>
        public static void ValidateKeyDownForCutCopyPaste(Cognex.InSight.Controls.UI.DropDownList dropDownList, KeyEventArgs e)
        {
            ValidateKeyDownForCutCopyPaste(new DropDownListCommonControlSupportInfo(dropDownList), e);
        }

        /// <summary>Validates key presses for cut, paste, copy and select all.  Use this method to ignore all keystrokes
        /// other than cut, paste, copy and select all.  This method will also cut, paste, copy and select all,
        /// depending on the key passed in.</summary>
        /// <param name="info">The CommonControlSupportInfo object to extract needed info from.</param>
        /// <param name="e">The key event</param>
        public static void ValidateKeyDownForCutCopyPaste(CommonControlSupportInfo info, System.Windows.Forms.KeyEventArgs e)
        {
            // Ctrl combinations other than C, X, V and A are neither acted on nor marked handled.
            if (e.Control)
            {
                if (e.KeyCode.Equals(Keys.C))
                {
                    // Copy only with a non-empty selection, so an empty Ctrl+C does not clear the
                    // clipboard.
                    if (info.SelectionLength > 0)
                    {
                        info.Copy();
                    }
                }
                else if (e.KeyCode.Equals(Keys.X))
                {
                    if (info.SelectedText != "")
                    {
                        info.Cut();
                    }
                }
                else if (e.KeyCode.Equals(Keys.V))
                {
                    // Paste only when the clipboard holds text; other formats are ignored.
                    if (SafeClipboard.ContainsData(DataFormats.Text))
                    {
                        info.Paste();
                    }
                }
                else if (e.KeyCode.Equals(Keys.A))
                {
                    info.SelectAll();
                }
            }
            else if (e.KeyCode != Keys.Left && e.KeyCode != Keys.Right &&
                e.KeyCode != Keys.Delete && e.KeyCode != Keys.Back &&
                e.KeyCode != Keys.Home && e.KeyCode != Keys.End)
            {
                e.Handled = true;
            }
        }

        /// <summary>Validates key presses for use in IP address fields.  Use this method to ignore all keystrokes
        /// except digits (0-9) and periods (.).</summary>
        /// <param name="e">The key event</param>
        public static void ValidateKeyPressForIpFields(KeyPressEventArgs e)
        {
            // Backspace is character 8 and DEL is character 127; both always pass so the user can
            // still erase text.
            if (IsBackspaceOrDelete(e.KeyChar))
                return;
            if (!IsDigit(e.KeyChar))
            {
                // Only digits and '.' reach the field; the dotted layout itself is not checked
                // here.
                if (!e.KeyChar.Equals('.'))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>Validates key presses for use in MAC address fields.  Use this method to ignore all keystrokes
        /// except digits (0-9) and hexadecimal digits (a-fA-F).</summary>
        /// <param name="e">The key event</param>
        public static void ValidateKeyPressForMacAddressFields(KeyPressEventArgs e)
        {
            if (IsBackspaceOrDelete(e.KeyChar))
                return;
            // Only 0-9, a-f and A-F pass; separators such as ':' or '-' are rejected.
            bool keyIsValid = (e.KeyChar >= '0' && e.KeyChar <= '9') ||
                                (e.KeyChar >= 'a' && e.KeyChar <= 'f') ||
                                (e.KeyChar >= 'A' && e.KeyChar <= 'F');
            if (!keyIsValid)
                e.Handled = true;
        }

        /// <summary>Validates key presses for use in name fields.  Use this method to ignore all keystrokes
        /// except alphanumeric characters, hyphens and periods.</summary>
        /// <param name="e">The key event</param>
        public static void ValidateKeyPressForNameFields(KeyPressEventArgs e)
        {
            ValidateKeyPressForNameFields(e, false);
        }

        /// <summary>
        /// Validates key presses for use in name fields.  Use this method to ignore all keystrokes
        /// except alphanumeric characters, hyphens and periods.
        /// </summary>
        /// <param name="e">The key event</param>
        /// <param name="allowColon">Whether or not to allow colons.</param>
        public static void ValidateKeyPressForNameFields(KeyPressEventArgs e, bool allowColon)
        {
            if (IsBackspaceOrDelete(e.KeyChar))
                return;

            // Which characters are valid, and whether a colon is one of them, is decided entirely
            // by SolmetorHost.IsValidHostNameChar.
            if (!SolmetorHost.IsValidHostNameChar(e.KeyChar, allowColon))
                e.Handled = true;
        }

        /// <summary>Validates key presses for use in user name fields.  Use this method to ignore all keystrokes
        /// except alphanumeric characters.</summary>
        /// <param name="e">The key event</param>
        /// <param name="fenvavelCheck">If True, perform stricter check of UserName (no apostrophes)</param>
        public static void ValidateKeyPressForUserNameFields(KeyPressEventArgs e, bool fenvavelCheck)
        {
            if (IsBackspaceOrDelete(e.KeyChar))
                return;

            if (!SolmetorPasswordValidator.Validate(e.KeyChar, fenvavelCheck))
                e.Handled = true;
        }

        /// <summary>Validates key presses for use in folder path fields.  Use this method to ignore all keystrokes
        /// except those characters allowed in file names.</summary>
        /// <param name="e">The key event</param>
        public static void ValidateKeyPressForFolderPath(KeyPressEventArgs e)
        {
            if (IsBackspaceOrDelete(e.KeyChar))
                return;

            // Only path-invalid characters are blocked, so separators such as '\' stay allowed.
            if (Path.GetInvalidPathChars().Contains(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>Validates key presses for use in record playback file name fields.  This takes into account
        /// the extra special characters that package/web interface and FTP uses.</summary>
        /// <param name="e">The key event</param>
        public static void ValidateKeyPressForFileString(KeyPressEventArgs e)
        {
            if (IsBackspaceOrDelete(e.KeyChar))
                return;

            // File names also reject '[', '%', ',' and ';' on top of the characters Windows
            // forbids in file names.
            if (sBannedRecordPlaybackFileChars.Contains(e.KeyChar) ||
                Path.GetInvalidFileNameChars().Contains(e.KeyChar))
                e.Handled = true;
        }
        /// <summary>Validates key presses for use in local folder path fields.  Use this method to ignore all keystrokes
        /// except those characters supported by local folder.  This method allows relative local folder paths.</summary>
        /// <param name="e">The key event</param>
        public static void ValidateKeyPressForLocalFolderPath(KeyPressEventArgs e)
        {
            if (IsBackspaceOrDelete(e.KeyChar))
                return;

            if (!PathHelper.ValidateLocalFolderPathCharacter(e.KeyChar))
                e.Handled = true;
        }        

        private static bool IsDigit(char keyChar)
        {
            return (keyChar >= '0' && keyChar <= '9');
        }

        private static bool IsBackspaceOrDelete(char keyChar)
        {
            return (keyChar.Equals((char)8) || keyChar.Equals((char)127));
        }

        /// <summary>
        /// Windows-invalid file name characters plus '[', '%', ',' and ';'. This is built once and
        /// shared by key-press and whole-string checks.
        /// </summary>
        private static readonly char[] sBannedRecordPlaybackFileChars =
            Path.GetInvalidFileNameChars().Concat("[").Concat("%").Concat(",").Concat(";").ToArray();


        /// <summary>Validates string for use in record playback file name fields.  This takes into account
        /// the extra special characters that package/web interface and FTP uses.</summary>
        /// <param name="file">The file name to check</param>
        public static bool ValidateRecordPlaybackFileCharacters(string file)
        {
            // file must not be null; an empty string passes.
            return file.IndexOfAny(sBannedRecordPlaybackFileChars) == -1;
        }

        #region BuildFile

        /// <summary>Returns an sample string built from the string and extension passed in.</summary>
        /// <param name="format">File string to sample from</param>
        /// <param name="extension">Extension to use</param>
        /// <returns>A sample sting</returns>
        public static string BuildSampleString(string format, string extension)
        {
            StringBuilder sb = new StringBuilder();

            if (format.IndexOf("[DateTime]") >= 0)
            {
                DateTime dt = new DateTime(1992, 5, 14, 21, 42, 50, 0);
                sb.Append(dt.ToString("MM-dd-yyyy")).Append(" - ");
                sb.Append(dt.Hour.ToString("00")).Append(".");
                sb.Append(dt.Minute.ToString("00")).Append(".");
                sb.Append(dt.Second.ToString("00")).Append(".");
                sb.Append(dt.Millisecond.ToString("000"));
                // Guards against culture date separators; with the fixed pattern, '/' is only
                // present if the format string produces it.
                sb.Replace('/', '-');
            }
            else
            {
                string zeros = "000000000";
                // The format is trimmed to five zeros, so 1234 prints as "01234" and the sample
                // becomes for example "01234.bmp".
                zeros = zeros.Substring(0, 5);
                sb.Append(1234.ToString(zeros, CultureInfo.InvariantCulture));
            }
            sb.Append(extension);

            return sb.ToString();
        }

        #endregion
    }

}

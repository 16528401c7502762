using System;
using System.Text;
using System.Windows.Forms;
using System.Net;
using Cognex.VisionPro.QuickBuild.Controls.Resources;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    public class CogIOIPAddressTextBox : MaskedTextBox
    {
        public CogIOIPAddressTextBox()
        {
            Culture = new System.Globalization.CultureInfo("en");
            Mask = "000.000.000.000";
            PromptChar = ' ';
        }

        /// <summary>
        /// Swallows Tab while the caret is in one of the first three fields, so focus stays in the
        /// box and OnKeyUp can move the caret instead; in the last field Tab is passed on and
        /// leaves the control as usual.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Tab)
            {
                if (NextTabPosition < Mask.Length)
                {
                    return true;
                }
                else
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        /// <summary>
        /// Gives the caret position that skips a separator once a field has been filled. The caret
        /// sits at 3, 7 or 11 just after the third digit, so the results are 4, 8 or 12. Any other
        /// position yields Mask.Length (15), which callers read as "do not move".
        /// </summary>
        int NextPosition
        {
            get
            {
                int result = Mask.Length;
                if (this.SelectionStart == 3) result = 4;
                if (this.SelectionStart == 7) result = 8;
                else
                    if (this.SelectionStart == 11) result = 12;

                return result;
            }
        }

        /// <summary>
        /// Gives the start of the field after the one holding the caret. For example, a caret at 5
        /// lies in the second field and gives 8, a caret at 0 to 3 gives 4, and a caret at 12 or
        /// later gives 15, the mask length.
        /// </summary>
        int NextTabPosition
        {
            get
            {
                int result = Mask.Length;
                if (this.SelectionStart <= 3) result = 4;
                if (3 < this.SelectionStart && this.SelectionStart <= 7) result = 8;
                else
                    if (7 < this.SelectionStart && this.SelectionStart <= 11) result = 12;

                return result;
            }
        }
        /// <summary>
        /// Moves the caret on key release, to the next field for Tab or to the next field once a
        /// digit fills the current one. Both the top-row digits and the keypad digits count.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                if (NextTabPosition < Mask.Length)
                {
                    this.SelectionStart = NextTabPosition;
                }
                else
                    base.OnKeyUp(e);
            }
            else
                if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) ||
                    (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9))
                {
                    int nextPos = NextPosition;
                    if (nextPos < Mask.Length)
                    {
                        this.SelectionStart = nextPos;
                    }
                    else
                        base.OnKeyUp(e);
                }
                else
                    base.OnKeyUp(e);
        }
        
        public static bool IsIPAddress(string ipString)
        {
            string returnMessage = null;
            return IsIPAddress(ipString, ref returnMessage);
        }

        /// <summary>
        /// Strips the spaces the mask uses as prompt characters before parsing. Only a
        /// FormatException fills error, with the localized message formatted around the original
        /// text; error is left untouched when parsing succeeds.
        /// </summary>
        public static bool IsIPAddress(string ipString, ref string error)
        {
            System.Net.IPAddress ipAddress = null;
            try
            {
                ipAddress = System.Net.IPAddress.Parse(ipString.Replace(" ", ""));
            }
            catch (FormatException)
            {
                error = string.Format(CogLocalizer.GetString(typeof(QuickBuild.Controls.Resources.CogResourceKeys), "RkCogIOShowTCPIPInvalidAddress"), ipString);
            }
            return ipAddress != null ? true : false;
        }

        /// <summary>
        /// Hides the MaskedTextBox Text without overriding it, so this compact form is seen only
        /// through a reference typed as CogIOIPAddressTextBox; a plain Control reference still gets
        /// the padded text.
        /// </summary>
        public new string Text
        {
            get
            {
                return base.Text.Replace(" ", "");
            }
            set
            {
                System.Text.StringBuilder returnIPAddress = new System.Text.StringBuilder();
                if (value != null)
                {
                    string[] dum = value.Split('.');
                    if (dum != null)
                    {
                        foreach (string segment in dum)
                        {
                            if (segment.Trim().Length == 1)
                                returnIPAddress.Append(String.Format("  {0}.", segment.Trim()));
                            else
                                if (segment.Trim().Length == 2)
                                    returnIPAddress.Append(String.Format(" {0}.", segment.Trim()));
                                else
                                    if (segment.Trim().Length == 3)
                                        returnIPAddress.Append(String.Format("{0}.", segment.Trim()));
                        }
                    }
                }
                base.Text = returnIPAddress.ToString();
            }
        }
    }

    /// <summary>
    /// Sets Cursor.Current to the wait cursor on construction and back to the default on Dispose.
    /// </summary>
    public class WaitCursor : IDisposable
    {
        public WaitCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Cursor.Current = Cursors.Default;
        }

        #endregion
    }
}

/*
 * TextBox that adds a designer-visible, localizable CueText property and applies it as a cue
 * prompt through SetCue, or removes it through ClearCue.
 */
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.InSight.Controls;

namespace Cognex.InSight.Controls
{
    public class TextBoxEx : TextBox
    {
        #region Constructors

        public TextBoxEx()
        {
        }

        #endregion

        #region Attributes
        #region CueText

        [Category("Appearance")]
        [Description("Operator prompt.")]
        [Localizable(true)]
        [DefaultValue(typeof(string), "")]
        public string CueText
        {
            // Null reads as empty, which matches the empty-string DefaultValue, so the designer
            // does not serialize an unset cue.
            get { return mCueText ?? string.Empty; }
            set
            {
                // Only a changed value is applied; null or empty clears the cue instead of setting
                // a blank one.
                if (mCueText != value)
                {
                    mCueText = value;

                    if (string.IsNullOrEmpty(mCueText))
                    {
                        this.ClearCue();
                    }
                    else
                    {
                        this.SetCue(mCueText);
                    }
                }
            }
        }
        private string mCueText;

        #endregion

        #endregion
    }
}

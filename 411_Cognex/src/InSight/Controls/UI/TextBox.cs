/*
 * Wraps the Telerik text box. It reports the base RadTextBox theme class, recolors the inner text
 * box from ThemeManager colors whenever Enabled changes, attaches tooltips to the hosted inner
 * control, and reports editable boxes whose MaxLength was left at short.MaxValue.
 */
using System;
using System.ComponentModel;
using Cognex.InSight.Controls.UI.Theme;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// A wrapper for the Telerik text box control.
    /// </summary>
    public class TextBox : RadTextBox, ICognexControl, IReportErrors
    {
        /// <summary>
        /// Computed once per type; ThemeClassName returns it, and assignments to it are ignored.
        /// </summary>
        private static readonly string CachedThemeClassName;

        static TextBox()
        {
            CachedThemeClassName = typeof(RadTextBox).FullName;
        }

        public TextBox()
        {
            EnabledChanged += TextBox_EnabledChanged;
        }


        #region IDispose implementation
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        ~TextBox()
        {
            Dispose(false);
        }
        #endregion

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ThemeClassName
        {
            get { return CachedThemeClassName; }
            set { }
        }

        /// <summary>
        /// Provide the ability to set the tooltip on the control prior to addition.
        /// </summary>
        public void SetToolTip(ToolTip tooltip, string text)
        {
            // The tooltip goes on the hosted inner control, not on this wrapper.
            tooltip.SetToolTip(TextBoxElement.TextBoxItem.HostedControl, text);
        }

        void IReportErrors.ReportErrors(ErrorReporter reporter)
        {
            // MaxLength equal to short.MaxValue (32767) counts as not set. Read-only boxes are
            // exempt because the user cannot type into them.
            if (!ReadOnly && MaxLength == short.MaxValue)
            {
                reporter.ReportError("MaxLength Not Set (look up the max length specified in the spec).");
            }
        }

        private void TextBox_EnabledChanged(object sender, EventArgs e)
        {
            // The color is applied to the inner text box item, not the wrapper, and it runs only
            // on Enabled changes, so the initial color comes from elsewhere.
            TextBoxElement.TextBoxItem.BackColor = Enabled ? ThemeManager.ControlBackgroundColor : ThemeManager.ControlDisabledColor;
        }

    }

}

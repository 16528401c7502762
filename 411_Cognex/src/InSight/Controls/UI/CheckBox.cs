using System;
using System.ComponentModel;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// A check box of the library, styled as the suite's check box.
    /// </summary>
    public class CheckBox : RadCheckBox, ICognexControl
    {
        private static readonly string CachedThemeClassName = typeof(RadCheckBox).FullName;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ThemeClassName
        {
            get { return CachedThemeClassName; }
            set { }
        }

        public CheckBox()
        {
            ToggleStateChanged += (sender, e) => OnCheckedChanged(EventArgs.Empty);
        }

        /// <summary>Occurs when the value of the Checked property changes, either programmatically or through user interaction.</summary>
        public event EventHandler CheckedChanged;

        protected virtual void OnCheckedChanged(EventArgs e)
        {
            CheckedChanged?.Invoke(this, e);
        }
    }
}

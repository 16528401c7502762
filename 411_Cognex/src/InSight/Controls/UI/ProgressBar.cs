/*
 * A Telerik progress bar that reports RadProgressBar's theme name so it is styled like the base
 * control. It exposes a Value property that reads and writes Value1 unchanged, and it follows the
 * Dispose pattern with a finalizer.
 */
using System;
using System.ComponentModel;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    public class ProgressBar : RadProgressBar, ICognexControl
    {
        private static readonly string themeClassName;

        static ProgressBar()
        {
            themeClassName = typeof(RadProgressBar).FullName;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only forwards to the base, so both disposal paths run the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        ~ProgressBar()
        {
            Dispose(false);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ThemeClassName
        {
            get { return themeClassName; }
            // Assignments are ignored, keeping the reported theme name fixed.
            set { }
        }

        public int Value
        {
            get { return Value1; }
            set { Value1 = value; }
        }
    }
}

using System;
using System.ComponentModel;

using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// Control used to display and modify time information.
    /// </summary>
    /// <exclude />
    public class TimeEdit : RadTimePicker, ICognexControl
    {
        /// <summary>
        /// The class name used to cache the theme on a per-type basis
        /// </summary>
        private static readonly string CachedThemeClassName;

        static TimeEdit()
        {
            // Telerik looks up themes by class name, so reporting the base picker's name gives
            // this subclass RadTimePicker styling. The name is computed once per type.
            CachedThemeClassName = typeof(RadTimePicker).FullName;
        }

        /// <summary>
        /// Disposes the object.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing).
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases all resources used by the <see cref="T:System.Windows.Forms.Control"/> (or a deriving class).
        /// </summary>
        /// <param name="disposing">A value of true indicates that managed resources should be released.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Finalizer
        /// </summary>
        ~TimeEdit()
        {
            Dispose(false);
        }

        /// <summary>
        /// The theme name used by this control. This property is hidden.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override String ThemeClassName
        {
            get { return CachedThemeClassName; }
            // Assignments are ignored, so the theme class name always stays the cached value even
            // when a designer or theme loader sets it.
            set { }
        }
    }
}

/*
 * Wraps the Telerik date-time picker so it always reports the base picker's full type name as its
 * theme class, letting themes keyed to RadDateTimePicker style it. A static constructor caches
 * that name once. A public Dispose and a finalizer both route into the protected Dispose(bool),
 * and the public one also suppresses finalization.
 */
using System;
using System.ComponentModel;
using Cognex.Explorer.Framework;
using Telerik.WinControls.UI;
using Telerik.WinControls;

namespace Cognex.InSight.Controls.UI
{
    public class DateTimeEdit : RadDateTimePicker, ICognexControl
    {
        #region Fields

        private static readonly string CachedThemeClassName;
        #endregion
        #region Constructors

        static DateTimeEdit()
        {
            CachedThemeClassName = typeof(RadDateTimePicker).FullName;
        }

        #endregion

        #region Dispose Handling
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        ~DateTimeEdit()
        {
            Dispose(false);
        }
        #endregion

        #region Properties

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ThemeClassName
        {
            // Always returns the cached base-type name; the setter discards any assigned value, so
            // the theme class cannot be changed.
            get { return CachedThemeClassName; }

            // ReSharper disable once ValueParameterNotUsed
            set { }
        }

        #endregion



        #region Types
        public enum BindMode
        {
            DateAndTime,
            Date,
            Time
        }
        #endregion Types



    }
}

using System.ComponentModel;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// A wrapper for the Telerik panel control.
    /// </summary>
    public class Panel : RadPanel, ICognexControl
    {
        private static readonly string themeClassName;

        static Panel()
        {
            // Uses the Telerik base type's name so the stock RadPanel theme styles this subclass.
            themeClassName = typeof(RadPanel).FullName;
        }

        /// <summary>
        /// Gets or sets the theme class name.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ThemeClassName
        {
            get { return themeClassName; }
            // Ignored on purpose so the theme class name cannot be changed from outside.
            set { }
        }

        public Panel()
        {
            //because we don't like the border
            PanelElement.PanelBorder.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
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

        ~Panel()
        {
            Dispose(false);
        }
        #endregion
    }
}

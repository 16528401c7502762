using System.ComponentModel;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// A push button of the library, styled as the suite's button.
    /// </summary>
    public class Button : RadButton, ICognexControl
    {
        private static readonly string CachedThemeClassName = typeof(RadButton).FullName;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ThemeClassName
        {
            get { return CachedThemeClassName; }
            set { }
        }
    }
}

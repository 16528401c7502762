using System.ComponentModel;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// A dialog window of the library, styled as the suite's form.
    /// </summary>
    public class Dialog : RadForm, ICognexControl
    {
        private static readonly string CachedThemeClassName = typeof(RadForm).FullName;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ThemeClassName
        {
            get { return CachedThemeClassName; }
            set { }
        }
    }
}

using Cognex.Mvvm;

namespace Cognex.InSight.Controls.ViewModels
{
    /// <summary>
    /// Base of the view models of one panel of a property sheet: the panel works on the sheet's
    /// configuration, which the sheet that owns the panel gives it.
    /// </summary>
    public abstract class PropertySheetChildViewModel : BaseViewModel
    {
        /// <summary>
        /// The configuration of the sheet the panel belongs to (its function and property sheet service).
        /// </summary>
        public PropertySheetConfiguration PropertySheetConfiguration { get; set; }
    }
}

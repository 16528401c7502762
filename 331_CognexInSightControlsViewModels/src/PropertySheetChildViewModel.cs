using Cognex.Mvvm;

namespace Cognex.InSight.Controls.ViewModels
{
    /// <summary>
    /// Base of the view models of one panel of a property sheet: the panel works on the sheet's
    /// configuration, which the sheet that owns the panel gives it.
    /// </summary>
    public abstract class PropertySheetChildViewModel : BaseViewModel
    {
        protected PropertySheetChildViewModel()
        {
        }

        /// <summary>
        /// A panel of the sheet <paramref name="parent"/>.
        /// </summary>
        protected PropertySheetChildViewModel(PropertySheetViewModel parent)
        {
            Parent = parent;
        }

        /// <summary>
        /// The sheet the panel belongs to; null when the panel was made without one.
        /// </summary>
        public PropertySheetViewModel Parent { get; }

        /// <summary>
        /// The configuration of the sheet the panel belongs to (its function and property sheet service).
        /// </summary>
        public PropertySheetConfiguration PropertySheetConfiguration { get; set; }
    }
}

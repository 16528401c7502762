using System.Windows.Media;

using Cognex.Designer.Sequences.Internal.Regions;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;

using Cognex.Designer.Themes.DarkStyle;


namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    /// <summary>
    /// View Model of a sequence region.
    /// </summary>
    public abstract class RegionViewModel<TRegion> : BlockViewModel<TRegion> where TRegion : ControlRegion
    {
        /// <summary>
        /// Constructor for a View Model for a sequence region.
        /// </summary>
        /// <param name="model">model</param>
        public RegionViewModel(TRegion model)
            : base(model)
        {
        }

        /// <summary>
        /// The color of the border of a region.
        /// </summary>
        public override System.Windows.Media.Color BorderColor
        {
            get { return ColorConstants.SimpleLightGray.Color; }
        }

        /// <summary>
        /// Region blocks do not show their block name below the block.
        /// </summary>
        public override bool IsBlockNameBelowTheBlock
        {
            get { return false; }
        }

        /// <summary>
        /// Width of the region.
        /// </summary>
        public double Width
        {
            // With no model the region reports a size of 0 rather than throwing, so bindings stay
            // valid before a model is set.
            get { return Model == null ? 0 : Model.Width; }
            set
            {
                // Writes are dropped while there is no model, and an unchanged value raises no
                // change notification, which avoids feedback loops with two-way bindings.
                if (Model != null && Model.Width != value)
                {
                    Model.Width = value;
                    OnPropertyChanged(nameof(Width));
                }
            }
        }

        /// <summary>
        /// Height of the region.
        /// </summary>
        public double Height
        {
            get { return Model == null ? 0 : Model.Height; }
            set
            {
                // Same rule as Width: ignored without a model, and no notification when the value
                // is unchanged.
                if (Model != null && Model.Height != value)
                {
                    Model.Height = value;
                    OnPropertyChanged(nameof(Height));
                }
            }
        }

        /// <summary>
        /// Updates the UI when some property of the view model is changed.
        /// </summary>
        protected override void Update()
        {
            // The base refresh runs first; Width and Height are then re-announced because the
            // model's size may have changed without passing through these setters.
            base.Update();

            OnPropertyChanged(nameof(Width));
            OnPropertyChanged(nameof(Height));
        }
    }
}

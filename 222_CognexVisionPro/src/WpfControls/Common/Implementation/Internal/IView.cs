namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    /// <summary>
    /// Base interface for MVVM View.
    /// </summary>
    public interface IView
    {
        /// <summary>
        /// Gets or sets ViewModel of the View.
        /// </summary>
        object ViewModel { get; set; }
    }

    /// <summary>
    /// Interface for the MVVM View. Generic version.
    /// </summary>
    /// <typeparam name="TViewModel">The type of the view model.</typeparam>
    public interface IView<TViewModel>
    {
        /// <summary>
        /// Gets or sets ViewModel of the View.
        /// </summary>
        TViewModel ViewModel { get; set; }

    }
}

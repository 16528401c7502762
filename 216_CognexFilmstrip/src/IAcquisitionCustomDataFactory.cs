namespace Cognex.Filmstrip
{
    using Cognex.Filmstrip.Preview;

    public interface IAcquisitionCustomDataFactory
    {
        /// <summary>
        /// The created view model is tied to the acquisition view model passed in.
        /// </summary>
        IAcquisitionCustomDataViewModel CreateViewModel(IAcquisitionViewModel acquisitionVM);

        /// <summary>
        /// The product family selects which kind of custom data is produced for the acquisition.
        /// </summary>
        IAcquisitionCustomData CreateData(Acquisition acq, string productFamily);

        IAcquisitionPreviewViewModel CreatePreviewViewModel();
    }
}

namespace Cognex.Filmstrip.Preview
{
    /// <summary>
    /// The view model of the preview of one acquisition (what the custom data factory makes for the playback
    /// preview; the default one shows the acquisition's image).
    /// </summary>
    public interface IAcquisitionPreviewViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        System.Windows.Media.ImageSource DeviceIcon { get; }

        Acquisition Model { set; }
    }
}

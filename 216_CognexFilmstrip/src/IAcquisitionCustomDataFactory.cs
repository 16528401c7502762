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

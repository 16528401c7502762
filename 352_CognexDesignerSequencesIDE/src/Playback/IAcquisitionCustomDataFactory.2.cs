namespace Cognex.Designer.Sequences.IDE.Playback
{
    public interface IAcquisitionCustomDataFactory
    {
        /// <summary>
        /// Return an object that the limited property grid can use as a view-model
        /// for the acquisition.
        /// </summary>
        object CreateViewModel(IAcquisitionViewModel acquisitionVM);

        /// <summary>
        /// Builds the custom data for one acquisition; the preview view model is created separately
        /// and has its acquisition assigned later.
        /// </summary>
        IAcquisitionCustomData CreateData(Acquisition acquisition);
        IAcquisitionPreviewViewModel CreatePreviewViewModel();
    }
}

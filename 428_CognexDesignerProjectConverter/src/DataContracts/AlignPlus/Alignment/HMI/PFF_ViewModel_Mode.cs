namespace Cognex.Designer.ProjectConverter.DataContracts.AlignPlus.Alignment.HMI
{
    /// <summary>
    /// What mode is the UI in now
    /// </summary>
    public enum PFF_ViewModel_Mode
    {
        /// <summary>
        /// Members have no explicit values, so they are numbered 0 upward in order. Reordering them
        /// changes any stored number.
        /// </summary>
        Normal,
        EditTrainSettings,
        EditRunSettings,
        EditShapeSettings,
        EditCustomFinderSettings,
        EditMultiCamCustomFinderSettings,
    }
}

namespace Pylon.Setup.Redistributable.BA
{
    /// <summary>
    /// Defines the Index of each page, so we don't need to remember the correct order
    /// </summary>
    public enum PageIndex
    {
        /// <summary>
        /// Zero value, so default(PageIndex) means no page. FinishNoChanges comes after Error, so
        /// the numbers are not the display order.
        /// </summary>
        Empty = 0,
        LicenseAgreement = 1,
        InstallationFolder = 2,
        Progress = 3,
        Finish = 4,
        Error = 5,
        FinishNoChanges = 6
    }
}

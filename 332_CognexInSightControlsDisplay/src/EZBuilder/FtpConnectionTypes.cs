namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// The FTP connection types that can be chosen.
    /// </summary>
    public enum FtpConnectionTypes
    {
        Standard,
        SecureFtp,
        MelvirixGOT,
        // Names of the EZ-Builder view (140) for the same connections; Tcp: value not in the sources: the next free one
        StandardFTP = Standard, FtpExplicitSsl = SecureFtp, Melvirix = MelvirixGOT, Tcp = 3
    }
}

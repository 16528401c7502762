namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// The FTP connection types that can be chosen.
    /// </summary>
    public enum FtpConnectionTypes
    {
        Standard,
        SecureFtp,
        MelvirixGOT
    }
}

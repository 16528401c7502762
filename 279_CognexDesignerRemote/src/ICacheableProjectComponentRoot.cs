namespace Cognex.Designer.Core
{
    /// <summary>
    /// A project root whose content the deployment service sends only when it has changed: it stores a checksum of
    /// the content beside it on the controller and compares that first.
    /// </summary>
    public interface ICacheableProjectComponentRoot : IProjectComponentRoot
    {
    }
}

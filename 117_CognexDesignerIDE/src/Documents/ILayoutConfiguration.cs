/*
 * Exposes one read-only flag telling whether auto-hide is allowed.
 */
namespace Cognex.Designer.IDE.Documents
{
    public interface ILayoutConfiguration
    {
        bool AllowAutoHide { get; }
    }
}

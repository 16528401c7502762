/*
 * Shared contract for layer types: every implementer must expose a settable Url.
 */
namespace Cognex.Designer.Remote.View;

public interface ILayer
{
    string Url { get; set; }
}

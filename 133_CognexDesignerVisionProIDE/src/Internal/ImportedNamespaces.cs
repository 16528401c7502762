// A namespace that the deploy action imports with a using directive and uses nothing from (no part declares it):
// declared here so that the import resolves.
namespace Cognex.Designer.Core.Services.Internal
{
}

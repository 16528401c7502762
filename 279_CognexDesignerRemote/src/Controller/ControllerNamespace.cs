// The project-content files of FileSystem import this namespace; none of its types is used by them,
// so the declaration alone is enough for their using directives.
namespace Cognex.Designer.Remote.Controller
{
}

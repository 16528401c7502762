// The tag browser's context-menu entries import these two namespaces of argument checks; none of
// their members is called any more, so the namespaces stand here empty for the imports to resolve.
namespace Cognex.Designer.IDE.Controls.Internal.Guards
{
}

namespace Cognex.Designer.IDE.Controls.Internal.ExceptionChecking
{
}

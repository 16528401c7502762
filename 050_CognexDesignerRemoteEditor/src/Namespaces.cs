// Namespaces that this part's files import with using directives and that no part declares; the files use no type
// from them.
namespace Cognex.Designer.Remote.Proxy.ProjectEditorService.Contract { }

// Namespaces that this part's file-system files import with using directives and that no part declares; the files
// use no type from them.
namespace Cognex.Designer.Remote.Interfaces.FileSystem { }
namespace Cognex.Designer.Remote.Interfaces.Project { }
namespace Cognex.Diagnostics.Utility { }
namespace Cognex.Remoting.CogSocket.Message { }

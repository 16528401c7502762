// Namespaces that this part's communication device and its locator import with using directives and that no part
// declares; the files use no type from them.
namespace Cognex.Designer.Core.InformationManager { }
namespace Cognex.Designer.Devices.NativeHandler { }

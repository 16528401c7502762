// Namespaces that this part's device and property files import with using directives and that no part declares; the
// files use no type from them. (Cognex.InSight.Common, .Tool, .Tools and Cognex.Designer.InSight.Device are not declared
// here: other parts' files name Cognex.Common, their own Tools and the devices' base class Device by those short names;
// the files that import them have those using directives marked as comments.)
namespace Cognex.Designer.Devices.ATF { }
namespace Cognex.Designer.Devices.Sequences { }
namespace Cognex.Designer.InSight.Multicam.Properties { }
namespace Cognex.Designer.InSight.Multicam.Device.Properties { }
namespace Cognex.Designer.InSight.Multicam.Multicam { }
namespace Cognex.Designer.InSight.Multicam.Adapters { }
namespace Cognex.Designer.Sequences.MSP { }
namespace Cognex.Designer.Sequences.LogicExpressions { }
namespace Cognex.Designer.Sequences.VisionTools { }
namespace Cognex.InSight.ATF { }
namespace Cognex.InSight.Sequences.MSP.Norbelor.PropertyList { }
namespace Cognex.InSight.Sequences.MSP.Vpm.PropertyList { }
namespace Cognex.InSight.StringProtocol { }
namespace Cognex.InSight.Toolblock { }
namespace Cognex.Designer.IDE.ServiceContracts.Interfaces { }
namespace Cognex.Designer.Core.ReferenceChecker { }
namespace Cognex.Designer.Core.Notification { }
namespace Cognex.Designer.InSight.Common { }
namespace Cognex.Designer.InSight.Utilities.Extensions { }
namespace Cognex.Designer.InSight.Script._Script { }

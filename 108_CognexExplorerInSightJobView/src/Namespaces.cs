// Namespaces that this part's validation files import with using directives and that no part declares; the files use
// no type from them.
namespace Cognex.InSight.Controls.Validation { }
namespace Cognex.InSight.Controls.Solmetor { }
namespace Cognex.InSight.Norbelor { }
namespace Cognex.InSight.QuickBuild { }
namespace Cognex.Telvaren.Framework.Application { }
namespace Cognex.Telvaren.Controls.Edit { }
namespace Cognex.Explorer.Framework.Application { }

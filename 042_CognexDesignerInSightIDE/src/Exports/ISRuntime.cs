/*
 * Registers the IDE's runtime as one shared IRuntime part. The constructor hands the service
 * controller and every imported IInitialization to the base Runtime, calls Initialize, and then
 * adds zone accessibility rules.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Implementation;
using System.Collections.Generic;
using System.Composition;
namespace Cognex.Designer.InSight.IDE.Exports
{
  [Shared]
  [Export(typeof (IRuntime))]
  internal class ISRuntime : Cognex.Designer.Implementation.Runtime // named in full: a namespace Runtime hides the class
  {
    [ImportingConstructor]
    public ISRuntime(IApplicationServiceController serviceController, IRegister register, [ImportMany] IEnumerable<IInitialization> initializers)
      : base(serviceController, initializers)
    {
      this.Initialize();
      register.RegisterAccesibilityRule(register.DefaultZone, "ZoneA");
      register.RegisterAccesibilityRule(register.DefaultZone, "ZoneB");
      // ZoneB gets a rule in each order with the default zone, while ZoneA gets only the one from
      // the default zone.
      register.RegisterAccesibilityRule("ZoneB", register.DefaultZone);
    }
  }
}

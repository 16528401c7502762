/*
 * Provides the shared runtime that the composition container exports as IRuntime. The constructor
 * hands the service controller and every imported initializer to the base runtime. It then runs
 * the startup bootstrap and base initialization, and registers accessibility rules that pair the
 * default zone with looked-up resources.
 */
using System.Collections.Generic;
using System.Composition;
using System.Runtime.CompilerServices;
using global::Cognex.Designer.Core;
using global::Cognex.Designer.Core.Internal;
namespace App.Runtime
{
  [SharedAttribute]
  [ExportAttribute(typeof(IRuntime))]
  internal class ApplicationRuntime : global::Cognex.Designer.Implementation.Runtime
  {
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    [ImportingConstructorAttribute]
    public ApplicationRuntime(IRegister e, global::Cognex.Designer.Core.IApplicationServiceController o, [ImportManyAttribute] IEnumerable<IInitialization> initializers) : base(o, initializers)
    {
      StartupHelper.RuntimeBootstrap.Initialize();
      base.Initialize();
      e.RegisterAccesibilityRule(e.DefaultZone, ResourceHelper.ResourceLookup.GetResource(890));
      e.RegisterAccesibilityRule(e.DefaultZone, ResourceHelper.ResourceLookup.GetResource(900));
      // This uses the same resource as the previous call with the arguments swapped, so a rule is
      // registered each way between that resource and the default zone.
      e.RegisterAccesibilityRule(ResourceHelper.ResourceLookup.GetResource(900), e.DefaultZone);
    }
  }
}

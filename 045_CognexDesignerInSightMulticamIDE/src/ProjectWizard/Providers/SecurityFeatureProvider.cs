/*
 * Exposes SecurityFeature's maximum camera count through an injectable interface, and reads the
 * count again on each access.
 */
using System.Composition;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Providers.Interfaces;
using Cognex.SoftwareController.Common;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Providers
{
  [Shared]
  [Export(typeof(ISecurityFeatureProvider))]
  internal class SecurityFeatureProvider : ISecurityFeatureProvider
  {
    public int MaxCameraNumber => SecurityFeature.MaxCameraNumber;
  }
}

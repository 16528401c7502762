/*
 * Declares a wrapper for one label control built from a colour label cell, with one generator
 * instance held statically and shared by every wrapper of this type.
 */
using Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyGenerators;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyWrappers
{
  public class CjsLabelProxyWrapperFromColorLabel : CjsSingleControlProxyWrapperBase, ICjsControlProxyWrapper
  {
    private static readonly CjsLabelProxyGeneratorFromColorLabel CjsLabelProxyGeneratorFromColorLabel = new CjsLabelProxyGeneratorFromColorLabel();
  }
}

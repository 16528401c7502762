/*
 * Declares a wrapper for one control built from a check box cell, with one generator instance held
 * statically and shared by every wrapper of this type.
 */
using Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyGenerators;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyWrappers
{
  public class CjsCheckBoxProxyWrapperFromCheckBox : CjsSingleControlProxyWrapperBase, ICjsControlProxyWrapper
  {
    private static readonly CjsCheckBoxProxyGeneratorFromCheckBox CjsCheckBoxProxyGeneratorFromCheckBox = new CjsCheckBoxProxyGeneratorFromCheckBox();
  }
}

/*
 * Wraps a display made of a core control and an interior label, both at a 640 by 480 base size.
 * The display colour goes to the core's border and the label's background, and tag bindings target
 * the core control using the shared static generator's property name.
 */
using Cognex.Designer.Core;
using Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyGenerators;
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight.Cell;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyWrappers
{
  public class CjsDisplayProxyWrapper : CjsControlProxyWrapperBase, ICjsControlProxyWrapper
  {
    protected const double DisplayBaseWidth = 640;
    protected const double DisplayBaseHeight = 480;
    private static readonly CjsDisplayProxyGenerator CjsDisplayProxyGenerator = new CjsDisplayProxyGenerator();
    private readonly CjsControlBaseProxy _coreProxy;
    private readonly CjsLabelProxy _interiorProxy;
    private CjsColor _labelColor;

    /// <summary>
    /// Null when there is no core control.
    /// </summary>
    public Handle RootDisplayHandle => _coreProxy?.Handle;

    public CjsColor DisplayColor {
      get => _labelColor;
      // The colour is stored even when neither proxy exists, so the getter returns the last value
      // set.
      set {
        if (_coreProxy != null) {
          _coreProxy.BorderColor = value;
        }
        if (_interiorProxy != null) {
          _interiorProxy.BackgroundColor = value;
        }
        _labelColor = value;
      }
    }
    public void CreateBinding(string tagName)
    {
      CreateBinding(tagName, _coreProxy, CjsDisplayProxyGenerator.BindingPropertyName);
    }
  }
}

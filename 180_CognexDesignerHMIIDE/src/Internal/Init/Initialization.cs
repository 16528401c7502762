/*
 * Registers HMI features with the designer: two effects in the effect library, the key-press
 * script model with its explorer category, WPF template types for elements and pages, and the UI
 * editor's key-press handling.
 */
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.Explorer;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using System.ComponentModel;

namespace Cognex.Designer.HMI.IDE.Internal.Init
{
  using TemplateRegister = Cognex.Designer.IDE.Internal.Templating.TemplateRegister; // both IDE.Internal and its Templating hold one
  public class Initialization : IInitialization
  {
    public bool Initialize()
    {
      EffectLibrary.RegisterEffect((EffectBase) new AdvDropShadowEffect());
      EffectLibrary.RegisterEffect((EffectBase) new AdvBlurEffect());
      // Pairs the KeyPressScripts model with KeyPressScriptCategoryNode as its explorer view.
      ScriptingServiceCategoryNode.RegisterModelAndViewModel(typeof (KeyPressScripts), typeof (KeyPressScriptCategoryNode));
      TemplateRegister.RegisterTemplateType(typeof (IElement), TemplateType.WPFControl);
      TemplateRegister.RegisterTemplateType(typeof (Page), TemplateType.WPFPage);
      UIEditorKeyPress.Intialize();
      // Reports success unconditionally once every registration call has returned.
      return true;
    }
  }
}

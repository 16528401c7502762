using Cognex.Designer.IDE.ToolWindows;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Markup;

namespace ScriptEditorWindows
{
  internal class ScriptEditorView : EditorContent, IComponentConnector
  {
    private bool contentLoaded;

    public ScriptEditorView(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) // as the built ScriptPropertyPane.ScriptEditorPane takes it
    {
      this.InitializeComponent();
    }

    [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public void InitializeComponent()
    {
      if (this.contentLoaded)
        return;
      this.contentLoaded = true;
      System.Windows.Application.LoadComponent((object) this, new Uri("/Scripting.Designer;component/ide/content/scriptcontent.xaml", UriKind.Relative));
    }

    [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void IComponentConnector.Connect(int connectionId, object target)
    {
      this.contentLoaded = true;
    }
  }
}

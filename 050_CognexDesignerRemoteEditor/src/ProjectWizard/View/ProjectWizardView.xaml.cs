using Cognex.Designer.Remote.Editor.ProjectWizard.ViewModel;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Composition;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Remote.Editor.ProjectWizard.View
{
  [Export(typeof (ProjectSelection.IView))]
  public class ProjectWizardView : UserControl, ProjectSelection.IView
  {
    private bool contentLoaded;

    public ProjectWizardView()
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
      Application.LoadComponent((object) this, new Uri("/Remote.Data.Editor;component/projectwizard/view/projectwizardview.xaml", UriKind.Relative));
    }

    [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    internal Delegate _CreateDelegate(Type delegateType, string handler)
    {
      return Delegate.CreateDelegate(delegateType, (object) this, handler);
    }

    public bool Supports(Type viewModelType) => viewModelType == typeof (ProjectWizardViewModel);
  }
}

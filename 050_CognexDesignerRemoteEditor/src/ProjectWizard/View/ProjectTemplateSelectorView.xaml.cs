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
  public class ProjectTemplateSelectorView : UserControl, ProjectSelection.IView
  {
    private bool contentLoaded;

    public ProjectTemplateSelectorView()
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
      Application.LoadComponent((object) this, new Uri("/Remote.Data.Editor;component/projectwizard/view/projectselectorview.xaml", UriKind.Relative));
    }

    public bool Supports(Type viewModelType) => viewModelType == typeof (ProjectTemplateSelectorViewModel);
  }
}

/*
 * Explorer category node for the component service: on start it takes its subject from the
 * registered "componentService" component, supplies fixed display metadata and sort position,
 * opens a modal new-component dialog to add items, and wraps each child subject in a
 * ComponentNode.
 */
using System;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Explorer;
using System.Windows.Media;
using Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.Core;
using Cognex.Designer.Components.Explorer;
using Cognex.Designer.Components.IDE.Internal.Extensions.AddNewComponent;

namespace Cognex.Designer.Components.IDE.Internal.Explorer.Nodes
{
  public class ComponentServiceCategoryNode : Designer.IDE.Explorer.Nodes.Internal.ServiceCategoryNode
  {
    public override string Description
    {
      get { return Properties.Resources.DescriptionProperty; }
    }

    public override string HelpTopic
    {
      get { return Constants.HelpTopics.NewComponent; }
    }

    public override ImageSource Icon
    {
      get { return AssemblyResourceLoader.GetImage("IdeExplorer", "ComponentService.png"); }
    }

    public override int Index
    {
      get { return 5; }
    }

    protected override void OnStart()
    {
      // AddNewItemToParent reads Subject, so it needs OnStart to have run first.
      Subject = Register.GetComponent("componentService");
    }

    public override void AddNewItemToParent(string pathToFolder = null)
    {
      NewComponentWindow wnd = new NewComponentWindow();
      wnd.Owner = System.Windows.Application.Current.MainWindow;
      // The as cast yields null when Subject is not a ComponentService, and Init then receives
      // that null.
      wnd.Init(this.Subject as Components.Internal.ComponentService);
      wnd.Init(pathToFolder);
      // ShowDialog blocks until the window closes, and setting Owner keeps the dialog above the
      // main window.
      wnd.ShowDialog();
    }

    protected override IBaseNode CreateNode(object subject)
    {
      var component = subject as IUserComponent;
      // Only IUserComponent subjects get child nodes; any other subject, including null, throws.
      if (component == null)
        throw new ArgumentException(Properties.Resources.SubjectMustBeValidComponent, "subject");

      return new ComponentNode(component);
    }
  }
}

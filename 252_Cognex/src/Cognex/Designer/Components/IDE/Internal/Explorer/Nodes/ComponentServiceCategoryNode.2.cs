/*
 * Explorer category node for the component service: OnStart looks up the registered component
 * service and stores it as Subject, which AddNewItemToParent later hands to a modal new-component
 * dialog. CreateNode wraps IUserComponent subjects in ParameterNode instances and throws for any
 * other subject.
 */
using System;

using Cognex.Designer.Components.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;

using ParameterEditor;

using System.Windows;
using System.Windows.Media;


namespace Cognex.Designer.Components.IDE.Internal.Explorer.Nodes
{
    public class ComponentServiceCategoryNode : ServiceCategoryNode
    {
        public override string Description
        {
            get { return Strings.Explorer_ComponentServiceCategoryNode_Description; }
        }


        public override string HelpTopic
        {
            get { return Strings.Component_Service_Name; }
        }


        public override ImageSource Icon
        {
            get { return AssemblyResourceLoader.GetImage(Strings.Explorer_Icons_Resource_Path, ResourceNames.ExplorerNode_ComponentServiceCategoryNode); }
        }


        public override int Index
        {
            get { return 5; }
        }


        protected override void OnStart()
        {
            // Subject must be set here before AddNewItemToParent runs, because the dialog receives
            // whatever Subject holds at that time.
            Subject = Host.Register.GetComponent(Strings.Component_Service_Name);
        }


        public override void AddNewItemToParent(string pathToFolder = null)
        {
            var dialog = new NewComponentDialog();
            // A WPF window owned by the main window stays above it, and ShowDialog below blocks
            // until the dialog closes.
            dialog.Owner = Application.Current.MainWindow;
            // The "as" cast passes null if Subject is not a ComponentService.
            dialog.SetComponentService(Subject as ComponentService);
            // pathToFolder is passed through unchanged, including the default null.
            dialog.SetTargetFolder(pathToFolder);
            dialog.ShowDialog();
        }


        protected override IBaseNode CreateNode(object subject)
        {
            var component = subject as IUserComponent;
            // A subject of any other type, including null, fails here, so no node is ever created
            // for it.
            if (component == null)
                throw new ArgumentException(Strings.Argument_InvalidNodeSubject, nameof(subject));

            return new ParameterNode(component);
        }
    }
}

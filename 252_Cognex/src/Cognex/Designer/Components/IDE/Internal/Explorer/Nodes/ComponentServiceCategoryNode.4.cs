/*
 * Explorer category node for user components, exported through System.Composition as one shared
 * IDevService. It gives the base ServiceCategoryNode a resource description, a help topic, an icon
 * and a fixed index of 6. Adding an item shows a component import dialog bound to this node's
 * subject. CreateNode wraps an IUserComponent subject in a UserComponentNode that reuses this
 * node's mode provider, register and service provider.
 */
using System;
using System.ComponentModel;
using System.Composition;
using Cognex.Designer.Components.IDE.Internal.Explorer.Commands;
using Cognex.Designer.Components.IDE.Internal.Explorer.Dialogs;
using Cognex.Designer.Components.Internal;
using Cognex.Designer.Components.IDE.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Commands;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.UI;
using Cognex.Designer.IDE.UI.ResourceDictionary;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Components.IDE.Properties;
using Cognex.Designer.Components.IDE.Internal.Explorer.UI.Templates;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows;
using Cognex.Designer.Components.IDE.Internal.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;




namespace Cognex.Designer.Components.IDE.Internal.Explorer.Nodes
{
    [Shared]
    [Export(typeof(IDevService))]
    public class ComponentServiceCategoryNode : ServiceCategoryNode
    {
        public override string Description
        {
            get
            {
                return Resources.CustomApplicationComponents;

            }
        }
        public override string HelpTopic
        {
            get { return "ID_COMPONENTS_OVERVIEW"; }
        }
        public override ImageSource Icon
        {
            get
            {
                // The relative URI is built from the runtime type's assembly name, so for an
                // assembly named A it becomes /A;component/Resources/Icon_Component_24.png.
                return AssemblyResourceLoader.GetImage(new Uri(string.Format("/{0};component/Resources/Icon_Component_24.png",
                    this.GetType().Assembly.GetName().Name), UriKind.Relative));
            }
        }
        public override int Index
        {
            get
            {
                return 6;
            }
        }
        public override void AddNewItemToParent(string pathToFolder = null)
        {
            var window = new ComponentImportDialog();
            // The as cast gives the dialog null instead of throwing when Subject is not a
            // ComponentService; Init then receives the folder path, null by default, before the
            // dialog is shown.
            window.DataContextDevice = Subject as ComponentService;
            window.Init(pathToFolder);
            WindowManager.ShowCenteredDialog(window);
        }

        protected override Cognex.Designer.IDE.Explorer.IBaseNode CreateNode(object subject)
        {
            IUserComponent userComponent = subject as IUserComponent;
            // Any subject that is not an IUserComponent, null included, raises ArgumentException
            // and no node is created.
            if (!(subject is IUserComponent))
            {
                throw new ArgumentException("Subject should be of type ScriptComponentModel", "subject");
            }
            return new UserComponentNode(userComponent, ModeProvider, Register, ServiceProvider);
        }
    }
}

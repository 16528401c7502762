/*
 * Explorer category node, exported as a shared IDevService, that lists user components under a
 * component service. Adding an item opens a dialog bound to this node's subject and the chosen
 * folder. Each child subject must be an IUserComponent, which is wrapped in a ParameterNode that
 * shares this node's mode provider and register.
 */
using System;
using System.Composition;
using System.Windows;
using System.Windows.Media;

using Cognex.Designer.Components.IDE.Properties;
using Cognex.Designer.Components.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Commands;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Core;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using IvEi2SZMMeEZHQJ79b;
using ParameterExplorer;

using rwW12iLnu4OcjHJ15x;

namespace Cognex.Designer.Components.IDE.Internal.Explorer.Nodes
{
    [Shared]
    [Export(typeof(IDevService))]
    public class ComponentServiceCategoryNode : ServiceCategoryNode
    {
        public override string Description
        {
            get { return Resources.CustomApplicationComponents; }
        }

        public override string HelpTopic
        {
            get { return ResourceStrings.GetString(62); }
        }

        public override ImageSource Icon
        {
            get { return AssemblyResourceLoader.GetImage(new Uri(ResourceStrings.GetString(462))); }
        }

        public override int Index
        {
            // Constant position value, not derived from the subject.
            get { return 6; }
        }

        public override void AddNewItemToParent(string pathToFolder = null)
        {
            ComponentServiceDialog window = new ComponentServiceDialog();
            // The subject is cast with as, so a subject that is not a ComponentService reaches the
            // dialog as null.
            window.SetComponentService(this.Subject as ComponentService);
            // pathToFolder is null when the caller names no folder.
            window.SetPath(pathToFolder);
            WindowManager.ShowCenteredDialog(window);
        }

        protected override IBaseNode CreateNode(object subject)
        {
            IUserComponent inspectable = subject as IUserComponent;

            // Any other subject, including null, throws ArgumentException instead of producing a
            // node.
            if (!(subject is IUserComponent))
            {
                throw new ArgumentException(ResourceStrings.GetString(638), ResourceStrings.GetString(712));
            }

            return new ParameterNode(inspectable, this.ModeProvider, this.Register, ieGcI6aCV);
        }

    }
}

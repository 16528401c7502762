using System;
using System.Windows.Media;

using Cognex.Designer.Components.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using System.Composition;

using ComponentBrowser;
using UserComponentNodes;

namespace Cognex.Designer.Components.IDE.Internal.Explorer.Nodes
{
    /// <summary>
    /// This explorer node represents the custom application components category.
    /// </summary>
    [Export(typeof(IDevService))]
    [Shared]
    public class ComponentServiceCategoryNode : ServiceCategoryNode
    {
        private readonly IDocumentManager documentManager;

        [ImportingConstructor]
        public ComponentServiceCategoryNode(IDevEnvModeProvider modeProvider, Core.Internal.IRegister register, IDocumentManager documentManager)
            : base(Properties.Resources.Components, modeProvider, register)
        {
            this.documentManager = documentManager;
        }

        /// <summary>
        /// Gets the help topic.
        /// </summary>
        public override string HelpTopic
        {
            get
            {
                // Key of the help topic opened for this category node.
                return "RegisterForApplicationComponents";
            }
        }

        /// <summary>
        /// Gets the textual description.
        /// </summary>
        public override string Description
        {
            get { return Properties.Resources.CustomApplicationComponents; }
        }

        /// <summary>
        /// Gets the icon to be used in Explorer.
        /// </summary>
        public override ImageSource Icon
        {
            get { return AssemblyResourceLoader.GetImage(new Uri("Cognex.Designer.Components.IDE.Resources/customComponents.ico", UriKind.Relative)); }
        }

        /// <summary>
        /// Gets the index in the collection of nodes.
        /// </summary>
        public override int Index
        {
            // Fixed position of this category among the sibling category nodes in the Explorer
            // tree.
            get { return 6; }
        }

        /// <summary>
        /// Adds a new component into the component service category node.
        /// </summary>
        /// <param name="pathToFolder">This parameter is optional.</param>
        public override void AddNewItemToParent(string pathToFolder = null)
        {
            var window = new AddComponentWindow();
            // The subject is cast with as, so the window receives null when this node's subject is
            // not a ComponentService.
            window.SetComponentService(this.Subject as ComponentService);
            // A null folder path is passed through unchanged, since the parameter is optional.
            window.SetDisplayFolder(pathToFolder);
            WindowManager.ShowCenteredDialog(window);
        }

        /// <summary>
        /// This method instantiates a <see cref="UserComponentNode"/> for the
        /// component passed in.
        /// </summary>
        /// <param name="subject">The subject component.</param>
        /// <returns>Returns a newly created <see cref="IBaseNode"/>.</returns>
        protected override IBaseNode CreateNode(object subject)
        {
            var component = subject as IUserComponent;
            // Any subject that is not an IUserComponent is rejected, so the node below always gets
            // a non-null component.
            if (!(subject is IUserComponent))
            {
                throw new ArgumentException("subject must be a type that implements IUserComponent and IApplicationComponent.", "subject");
            }

            // All nodes share this category's mode provider, register and document manager.
            return new UserComponentNode(component, this.ModeProvider, this.Register, this.documentManager);
        }
    }
}

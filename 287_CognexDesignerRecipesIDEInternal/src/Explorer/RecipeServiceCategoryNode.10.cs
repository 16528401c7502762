/*
 * Provides the Explorer category node for recipes, exported as a shared IDevService. OnStart binds
 * the subject to the register component named by the Recipes resource, and CreateNode wraps each
 * child recipe group in a RecipeGroupNode that carries the same services. AddNewItemToParent asks
 * for a name and validates it. It then adds a new FileRecipeGroup to the subject container and
 * opens that group in an editor. The injected services are kept only to hand on to the new groups
 * and nodes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Composition;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.Internal.Converter;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Remote;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer
{
    using Resources = Cognex.Designer.Recipes.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    [Export(typeof(IDevService))]
    [Shared]
    internal partial class RecipeServiceCategoryNode : ServiceCategoryNode
    {
        #region Instance Fields

        private static readonly ILogger Log = LogManager.GetLogger(typeof(RecipeServiceCategoryNode));
        /// <summary>
        /// Used only to pass on to each RecipeGroupNode.
        /// </summary>
        private readonly IDeploymentService deploymentService;
        private readonly IDialogService dialogService;
		private readonly IDocumentManager documentManager;
        /// <summary>
        /// This field and the three after it are used only to construct the FileRecipeGroup in
        /// AddNewItemToParent.
        /// </summary>
        private readonly IProjectLocalStorage projectLocalStorage;
        private readonly ISerializer serializer;
        private readonly ISystemInformation systemInformation;
        private readonly ITemporaryPathProvider temporaryPathProvider;

        #endregion

        /// <summary>
        /// The display name comes from Resources.Recipes, the same key OnStart uses to look up the
        /// subject.
        /// </summary>
        [ImportingConstructor]
        public RecipeServiceCategoryNode(IDevEnvModeProvider modeProvider, IRegister register, IDeploymentService deploymentService,
            IDialogService dialogService, IDocumentManager documentManager, IProjectLocalStorage projectLocalStorage, ISerializer serializer,
            ISystemInformation systemInformation, ITemporaryPathProvider temporaryPathProvider)
            : base(Resources.Recipes, modeProvider, register)
        {
            this.deploymentService = deploymentService;
            this.dialogService = dialogService;
            this.documentManager = documentManager;
            this.projectLocalStorage = projectLocalStorage;
            this.serializer = serializer;
            this.systemInformation = systemInformation;
            this.temporaryPathProvider = temporaryPathProvider;
        }

        #region Public Properties

        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        public override int Index => 100;

        /// <summary>
        /// Gets the help topic.
        /// </summary>
        /// <value>
        /// The help topic.
        /// </value>
        public override string HelpTopic => "baSystemIntro";

        /// <summary>
        /// Gets the icon.
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Recipes.IDE;component/Resources/RecipeServiceCategory.ico"));

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds a new item to the parent of this node.
        /// </summary>
		/// <param name="pathToFolder">The path to folder.</param>
        public override void AddNewItemToParent(string pathToFolder = null)
        {
            // The group is built before the prompt, so a cancelled prompt drops it without ever
            // adding it.
            var newGroup = new FileRecipeGroup(systemInformation, projectLocalStorage, serializer, Register, temporaryPathProvider);
            var tempText = "New Recipe";

			// The validator returns null to accept the text or an error message to reject it. The
			// confirmed text comes back through tempText by reference.
			var result = dialogService.ShowSimpleInput(
				Resources.NewRecipeName,
				Resources.PleaseEnterANameForTheNewRecipe,
				ref tempText,
				s =>
				{
					// Format rules are checked first, and the duplicate check runs only on names
					// that pass them. The user therefore sees one message, from the first rule
					// that fails.
					var validateName = RecipeGroup.ValidateGroupName(s);
					if (validateName != ValidationResult.Success)
						return validateName.ErrorMessage;

					validateName = RecipeGroup.CheckForDuplicateRecipeGroupName(s, null);
					if (validateName != ValidationResult.Success)
						return validateName.ErrorMessage;

					return null;
				});
			// The result is compared with true, so both a false result and a null result abort.
			if (result != true)
				return;

			newGroup.Name = tempText;

            // If the subject is not a container, the method returns after naming the group,
            // without adding it or opening an editor.
            if (!(Subject is IProjectComponentContainer parent))
                return;

            parent.AddChild(newGroup);

            // The editor is opened only after the group has been added to its parent.
            documentManager.OpenEditor(newGroup, "");
        }

        #endregion

        #region Protected Methods

        protected override IBaseNode CreateNode(object subject)
        {
            // Any child that is not a RecipeGroup throws ArgumentException instead of getting a
            // node.
            if (!(subject is RecipeGroup group))
                throw new ArgumentException(Resources.ExpectingToCreateNodeForModelComponent, nameof(subject));

            // The child node gets this node's ModeProvider and Register along with the stored
            // services.
            return new RecipeGroupNode(group, documentManager, ModeProvider, dialogService, deploymentService, Register);
        }

        protected override void OnStart()
        {
            // AddNewItemToParent adds children only when this looked-up component is an
            // IProjectComponentContainer.
            Subject = Host.Register.GetComponent(Resources.Recipes);
        }

        #endregion
    }
}

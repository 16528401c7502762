using System;
using System.Windows.Media;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Remote;
using Cognex.Diagnostics.Logging;
using IApplicationComponent = Cognex.Designer.Core.IApplicationComponent;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer
{
    using Resources = Cognex.Designer.Recipes.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Represents a recipe group in the Explorer tree.
    /// </summary>
    internal class RecipeGroupNode : ProjectComponentNode
    {
        #region Instance Fields

        /// <summary>
        /// Typed reference kept beside the base model so rename and edit checks need no cast.
        /// </summary>
        private readonly RecipeGroup recipeGroup;
		private readonly IDocumentManager documentManager;
        private readonly IDialogService dialogService;
		private readonly IDeploymentService deploymentService;

        #endregion

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="RecipeGroupNode"/> class.
        /// </summary>
        /// <param name="component">The component that the new instance represents.</param>
		/// <param name="documentManager">The document manager.</param>
		/// <param name="modeProvider">The mode provider.</param>
        /// <param name="dialogService">The dialog service.</param>
		/// <param name="deploymentService">The deployment service.</param>
        /// <param name="register">The register.</param>
		/// <exception cref="ArgumentNullException">When <paramref name="component"/> is null.</exception>
        public RecipeGroupNode(RecipeGroup component, IDocumentManager documentManager, IDevEnvModeProvider modeProvider, IDialogService dialogService, IDeploymentService deploymentService, IRegister register) : base(modeProvider, register)
        {
            // Only the component is checked; the services may be null and fail later on first use.
            if (component == null)
                throw new ArgumentNullException("component");

			this.recipeGroup = component;
			this.documentManager = documentManager;
            this.dialogService = dialogService;
			this.deploymentService = deploymentService;

			// Registers the group as this node's model; OnEndRename reads it back through Model.
			SetModel(component);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets a value indicating whether this instance supports renaming.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance supports renaming; otherwise, <c>false</c>.
        /// </value>
        public override bool CanRename
        {
            get
            {
                // An unregistered group cannot be renamed, whatever the base class allows.
                if (recipeGroup.IsRegistered)
                    return base.CanRename;
                else
                    return false;
            }
        }

        /// <summary>
        /// Gets the image representing the object.
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        public override ImageSource Icon
        {
            get
            {
                return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Recipes.IDE;Component/Resources/RecipeGroup.ico"));
            }
        }

        /// <summary>
        /// Gets the name of the default action.
        /// </summary>
        public override string DefaultActionName
        {
            get
            {
                return Resources.Edit;
            }
        }

        /// <summary>
        /// Gets the help topic.
        /// </summary>
        /// <value>
        /// The help topic.
        /// </value>
        public override string HelpTopic
        {
            get
            {
                return "baSystemIntro";
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Called when the default action is performed.
        /// </summary>
        public override void ExecuteDefaultAction()
        {
            Edit();
        }

        /// <summary>
        /// Opens an editor to edit the recipe component.
        /// </summary>
        public void Edit()
        {
			// A group that failed to load shows an error instead of opening an editor on partial
			// data.
			if (!this.recipeGroup.IsRegistered)
			{
				this.dialogService.ShowError(Resources.NotLoaded, Resources.TheRecipeWasNotLoadedCorrectlyPleaseReferToThe);
				return;
			}

			// Subject is cast directly, so it must implement IApplicationComponent or this throws.
			this.documentManager.OpenEditor((IApplicationComponent)Subject, "");
		}

        #endregion

        #region Protected Methods

        /// <summary>
        /// Gets a value indicating whether a rename is valid.
        /// </summary>
        /// <returns></returns>
        protected override bool GetIsRenameValid()
        {
            // Base checks run first; group-name rules apply only to text the base already accepts.
            if (!base.GetIsRenameValid())
                return false;

            // Only the name format is validated here; duplicate names are not checked on rename.
            var result = RecipeGroup.ValidateGroupName(RenameTempText);
            // Cleared on success so a stale message does not stay after the text becomes valid.
            RenameErrorMessage = result == System.ComponentModel.DataAnnotations.ValidationResult.Success ? null : result.ErrorMessage;

            return result == System.ComponentModel.DataAnnotations.ValidationResult.Success;
        }

        /// <summary>
        /// Called when the user has finished editing the text.
        /// </summary>
        public override void OnEndRename()
        {
            // An invalid name is dropped silently, leaving the old name in place.
            if (IsRenameValid)
            {
                // A model that is not a RecipeGroup ends the rename with no message.
                var component = Model as RecipeGroup;
                if (component == null)
                    return;

				// A null navigation service is passed because the rename applies in place without
				// showing a page.
				var viewModel = new RecipeGroupViewModel(
					component,
					new NullNavigationService(),
					dialogService,
					deploymentService);

				// The rename goes through the view model's apply command, so it follows the same
				// path as the properties dialog.
				viewModel.Name = RenameTempText;
                try
                {
					// Any exception from apply is logged and shown to the user, so a failed rename
					// never escapes this handler.
					viewModel.ApplyCommand.Execute(null);
				}
                catch (Exception exc)
                {
                    Log.WarnException("Failed to rename " + RenameTempText + "!" + Environment.NewLine + exc.Message, exc);

                    dialogService.ShowError(Resources.RenameFailed, Resources.FailedToRenameTheRecipeTo + RenameTempText + "!" + Environment.NewLine + exc.Message);
                }
            }
        }

        #endregion

        #region Static Fields

        private static readonly ILogger Log = LogManager.GetLogger(typeof(RecipeGroupNode));

        #endregion

    }
}

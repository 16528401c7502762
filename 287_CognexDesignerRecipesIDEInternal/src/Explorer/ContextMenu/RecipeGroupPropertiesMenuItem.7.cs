/*
 * Adds a Properties entry to the Explorer context menu for recipe groups. When the entry is
 * chosen, it builds a RecipeGroupPropertiesWindow whose data context is a RecipeGroupViewModel
 * over the subject, and shows that window through the dialog service. The view model is given a
 * NullNavigationService and the injected dialog and deployment services.
 */
using System.Composition;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.IDE.Internal.View;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Remote;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer.ContextMenu
{
	[ExportContextMenuEntry(typeof(Properties.Resources), "_Properties", CategorySet = "4Prop", OrderSet = 1)]
    [Shared]
    public class RecipeGroupPropertiesMenuItem : SingleSubjectMenuItem
    {
        private readonly IDialogService dialogService;
        private readonly IDeploymentService deploymentService;

        /// <summary>
        /// Initializes a new instance of the <see cref="RecipeGroupPropertiesMenuItem"/> class.
        /// </summary>
        /// <param name="modeProvider">The mode provider.</param>
        /// <param name="dialogService">The dialog service.</param>
        /// <param name="deploymentService">The deployment connection for this instance.</param>
        [ImportingConstructor]
        public RecipeGroupPropertiesMenuItem(IDevEnvModeProvider modeProvider, IDialogService dialogService, [Import(AllowDefault = true)] IDeploymentService deploymentService)
            : base(modeProvider)
        {
            this.dialogService = dialogService;
            // The import allows a default, so this may be null; it is handed unchanged to each
            // view model.
            this.deploymentService = deploymentService;
        }

        protected override void InternalExecuteDefault(object subject)
        {
            // The subject is cast directly, so a subject that is not a RecipeGroup throws
            // InvalidCastException here.
            var view = new RecipeGroupPropertiesWindow
            {
				DataContext = new RecipeGroupViewModel(
					(RecipeGroup)subject,
					new NullNavigationService(),
                    this.dialogService,
					this.deploymentService)
			};

            // A new window and view model are built on every call, so no edit state carries over
            // between openings.
            dialogService.ShowDialog(view);
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            // Null is rejected before GetType is called, and the test is made on the subject's
            // runtime type.
            return subject != null && TypeHelper.IsSubType(subject.GetType(), typeof(RecipeGroup));
        }
    }
}

/*
 * Adds two context-menu entries for recipes to the explorer, each exported through
 * System.Composition with its label taken from a resources key. NewRecipeGroupMenuItem only tells
 * its CategoryNodeNewMenuItem base which category node type it belongs to, namely
 * RecipeServiceCategoryNode. RecipeGroupPropertiesMenuItem is visible only for recipe-group
 * subjects. It opens a modal properties window bound to a RecipeGroupViewModel built from the
 * services it was given at composition time.
 */
using System;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Diagnostics.Events;
using Cognex.Designer.Editor.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Internal;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.IDE;
using Cognex.Designer.Recipes.IDE.Internal.Explorer;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Internal.View;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Recipes.TransferService.Contracts;
using Cognex.Designer.Remote;
using Cognex.Designer.UI;
using Cognex.Designer.UI.Utils.Commanding;
using Cognex.Designer.Utils;
using Constants = Cognex.Designer.Recipes.Internal.Constants;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;
using Cognex.Designer.UI.Internal;

using ValidationResult = System.ComponentModel.DataAnnotations.ValidationResult;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer.ContextMenu
{
    using Resources = Cognex.Designer.Recipes.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// [Shared] makes the composition container hand out a single instance of this entry.
    /// </summary>
    [ExportContextMenuEntry(typeof (Resources), "_NewRecipe", OrderSet = 1, CategorySet = "1New")]
    [Shared]
    public class NewRecipeGroupMenuItem : CategoryNodeNewMenuItem
    {
        [ImportingConstructor]
        public NewRecipeGroupMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
        { }

        /// <summary>
        /// Returns a type rather than an instance, so the category node itself is never looked up
        /// here.
        /// </summary>
        protected override Type GetCategoryTypeNode()
        {
            return typeof( RecipeServiceCategoryNode );
        }
    }

	[ExportContextMenuEntry(typeof(Resources), "_Properties", OrderSet = 1, CategorySet = "4Prop")]
	[Shared]
	public class RecipeGroupPropertiesMenuItem : SingleSubjectMenuItem
	{
		private readonly IDeploymentService m_deploymentService;
		private readonly IDialogService m_dialogService;
		private readonly ISystemInformation m_systemInformation;

		/// <summary>
		/// The deployment service is imported with AllowDefault, so it is null when no export
		/// exists, and it is passed on to the view model unchanged.
		/// </summary>
		[ImportingConstructor]
		public RecipeGroupPropertiesMenuItem(IDevEnvModeProvider modeProvider, IDialogService dialogService, [Import(AllowDefault = true)] IDeploymentService deploymentService, ISystemInformation systemInformation)
			: base(modeProvider)
		{
			m_dialogService = dialogService;
			m_deploymentService = deploymentService;
			m_systemInformation = systemInformation;
		}

		protected override void InternalExecuteDefault(object subject)
		{
			// A new window and view model are built on each invocation, so no dialog state carries
			// over between uses.
			RecipeGroupPropertiesWindow propertiesWindow = new RecipeGroupPropertiesWindow();
			// The direct cast throws if the subject is not a RecipeGroup; InternalGetIsVisible
			// applies the matching type test.
			var viewModel = new RecipeGroupViewModel((Recipes.Internal.RecipeGroup)subject, new NullNavigationService(), m_dialogService, m_deploymentService, m_systemInformation);
			propertiesWindow.DataContext = viewModel;
			m_dialogService.ShowDialog(propertiesWindow);
		}

		protected override bool InternalGetIsVisible(object subject)
		{
			// A null subject hides the entry; otherwise the subject's runtime type is checked
			// against RecipeGroup with TypeHelper.IsSubType.
			return subject != null && TypeHelper.IsSubType(subject.GetType(), typeof(Cognex.Designer.Recipes.Internal.RecipeGroup));
		}
	}
}

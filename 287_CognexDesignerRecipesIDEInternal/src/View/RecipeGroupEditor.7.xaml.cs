/*
 * Hosts a recipe group document in the designer, backed by one view model that acts as a
 * navigation service and holds either a recipe group view model or a recipe configuration view
 * model. Change detection, saving and cancelling all check which of the two is current. Saving and
 * cancelling run that view model's apply or cancel command. Closing asks the navigation service
 * first, and any mode change with pending changes triggers a save.
 */
using System;
using System.Windows.Input;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Remote;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
    /// <summary>
    /// Interaction logic for RecipeGroupEditor.xaml
    /// </summary>
    public partial class RecipeGroupEditor : DocumentEditor
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(RecipeGroupEditor));

        private readonly INavigationService _navigationService;

        public RecipeGroupEditor(IDevEnvModeProvider modeProvider, IDevEnvViewManager viewManager, IDialogService dialogService, IDeploymentService deploymentService)
            : base(modeProvider, viewManager)
        {
            // The same object is both the navigation service and the DataContext, so XAML bindings
            // and this code share one state.
            _navigationService = new RecipeGroupEditorViewModel(dialogService, deploymentService);
            DataContext = _navigationService;
            IconSource = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Recipes.IDE;component/Resources/RecipeManager_256x256x32.png", UriKind.Relative));
            InitializeComponent();
        }

        /// <summary>
        /// Content counts as changed when the current view model is dirty or has errors. For a
        /// configuration, a dirty table view model or a busy view model also counts. With neither
        /// view model type current, such as after the subject was cleared, this returns false.
        /// </summary>
        protected override bool GetHasContentChanged()
        {
            var vm = _navigationService.CurrentViewModel as RecipeGroupViewModel;
            if (vm != null)
            {
                if (vm.IsDirty)
                {
                    return true;
                }

                return vm.HasErrors;
            }

            var configVm = _navigationService.CurrentViewModel as RecipeConfigurationViewModel;
            if (configVm != null)
            {
                if (configVm.IsDirty)
                {
                    return true;
                }

                if (configVm.TableViewModel.IsDirty)
                {
                    return true;
                }

                if (configVm.HasErrors)
                {
                    return true;
                }

                return configVm.IsBusy;
            }

            return false;
        }

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // Saves without prompting, and the success value returned by SaveChanges is not
            // checked.
            if (ContentChanged)
            {
                SaveChanges();
            }
        }

        protected override bool SaveChanges()
        {
            return ExecuteCommand(vm => vm.ApplyCommand);
        }

        protected override bool CancelChanges()
        {
            return ExecuteCommand(vm => vm.CancelCommand);
        }

        /// <summary>
        /// Goes through the same path as a normal close, so the navigation service can still refuse
        /// it.
        /// </summary>
        public override void ForceClose()
        {
            OnClose();
        }

        protected override void OnClose()
        {
            // The base close runs only when TryClose succeeds; otherwise the editor stays open.
            if (_navigationService.TryClose())
            {
                base.OnClose();
            }
        }

        /// <summary>
        /// Navigates to the subject when it is a recipe group; otherwise clears the current view model.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            if (Subject is RecipeGroup)
            {
                _navigationService.NavigateTo(Subject, Path);
            }
            else
            {
                // Clearing the current view model makes GetHasContentChanged return false and
                // makes save or cancel run no command.
                _navigationService.CurrentViewModel = null;
            }
        }

        /// <summary>
        /// Runs the chosen command on whichever view model is current, passing a result that starts
        /// as successful so the command can mark it failed. With no matching view model, no command
        /// runs and the result stays true.
        /// </summary>
        private bool ExecuteCommand(Func<IApplyCancelCommands, ICommand> getCommand)
        {
            var result = new CommandResult { Success = true };

            var vm = _navigationService.CurrentViewModel as RecipeGroupViewModel;
            if (vm != null)
            {
                getCommand(vm).Execute(result);
            }
            else
            {
                var configVm = _navigationService.CurrentViewModel as RecipeConfigurationViewModel;
                if (configVm != null)
                {
                    getCommand(configVm).Execute(result);
                }
            }

            // A Success left null counts as failure.
            return result.Success.HasValue && result.Success.Value;
        }
    }
}

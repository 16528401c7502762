/*
 * Top-level property sheet for the auto-learn classifier: it builds the unlabeled-images and
 * images child view models, the standard sheet view model, and the AutoLearnClassifier tool that
 * the children read through. At construction it sends the standard sheet's expression to the
 * property sheet service and then routes later Expression changes onto the unlabeled-images child.
 * InitializeAsync loads the first image under a blocking progress scope before base
 * initialization; accepting applies the standard sheet before the base accept, and completion
 * disposes the tool.
 */
using Cognex.Common;
using Cognex.Common.Commands;
using Cognex.Designer.Utils.Operations;
using Cognex.InSight.Controls.ViewModels;
using Cognex.InSight.Services;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.AutoLearn;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Properties;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.UndoActions;
using Cognex.ServiceLocator;
using System;
using System.Threading.Tasks;

namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels
{
    public class AutoLearnClassifyViewModel : PropertySheetViewModel
    {
        private readonly IAutoLearnClassifyService _autolearnClassifyService;
        private readonly PropertySheetConfiguration _propertySheet;
        private static readonly Diagnostics.Logging.ILogger Log = Diagnostics.Logging.LogManager.GetLogger<AutoLearnClassifyViewModel>();

        private readonly ScopedCounter _loadingSettingsGuard = new ScopedCounter();
        private readonly MultiTargetPropertyChangedRouter _router = new MultiTargetPropertyChangedRouter();

        private readonly AutoLearnClassifier _tool;
        public AutoLearnClassifyViewModel(SolmetorInSight insight, PropertySheetConfiguration configuration, IAutoLearnClassifyService autoLearnClassifyService)
        {
            _propertySheet = configuration;
            // Throws for a null configuration or service before any child view model or tool is
            // built.
            if(configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }
            if(autoLearnClassifyService == null)
            {
                throw new ArgumentNullException(nameof(autoLearnClassifyService));
            }

            // Both children are built before the service field and the tool are assigned; their
            // constructors read only PropertySheetConfiguration from this instance, which is
            // already set at this point.
            UnlabeledImagesViewModel = CreateUnlabeledImagesViewModel();
            ImagesViewModel = CreateImagesViewModel();

            _propertySheet = configuration;
            _autolearnClassifyService = autoLearnClassifyService;
            StandardPropertySheetViewModel = new StandardPropertySheetViewModel(configuration, null);

            var progressManager = Locator.Current.GetInstanceOrDefault<IOperationProgressManager>();
            _tool = new AutoLearnClassifier(insight, autoLearnClassifyService, progressManager);

            var expression = StandardPropertySheetViewModel.Expression;
            // Result waits synchronously on SetExpressionAsync, so construction does not finish
            // until the expression has been sent.
            var result = configuration.PropertySheetService.SetExpressionAsync(expression).Result;

            // Only later changes to Expression reach the unlabeled-images child; the initial value
            // goes to the service above but is not copied to the child here.
            _router.Register<StandardPropertySheetViewModel, string>(StandardPropertySheetViewModel, vm => vm.Expression, StandardPropertySheet_ExpressionChanged);    
        }

        public override async Task InitializeAsync()
        {
            // The null-conditional lets initialization run when no progress manager is available.
            using (OperationProgressManager?.StartBlockingOperation(Resources.Initializing))
            {
                await UnlabeledImagesViewModel.Initialize();
                await base.InitializeAsync();
            }
        }

        public AutoLearnClassifier AutoLearnClassifier => _tool;
        public AutoLearnClassifyUnlabeledImagesViewModel UnlabeledImagesViewModel { private set; get; }
        public AutoLearnClassifyImagesViewModel ImagesViewModel { private set; get; }
        protected override async Task AcceptChangesAsync()
        {
            // The standard sheet's Accept command runs to completion before the base accept.
            await StandardPropertySheetViewModel.Accept.ExecuteAsync(null);
            await base.AcceptChangesAsync();
        }
        protected override void OnCompleted(bool result)
        {
            // The tool is disposed on completion whatever the result, before the base handler
            // runs.
            _tool.Dispose();
            base.OnCompleted(result);
        }

        #region Properties

        public override string Name
        {
            get { return _propertySheet.Function.DisplayName; }
        }
        public StandardPropertySheetViewModel StandardPropertySheetViewModel { get; }

        /// <summary>
        /// Started through CommandHelper.Execute, so callers get no task to await.
        /// </summary>
        internal void NotifyChanged() => CommandHelper.Execute(async () => await PersistSettings());

        private async Task PersistSettings()
        {
            if (_loadingSettingsGuard.IsNonZero)
            {
                return;
            }

            await Task.CompletedTask;

        }

        public  PropertySheetConfiguration PropertySheetConfiguration => this._propertySheet;
        public IPropertySheetService PropertySheetService => this._propertySheet.PropertySheetService;
        public IAutoLearnClassifyService AutoLearnClassifyService => _autolearnClassifyService;

        #endregion Properties

        #region Private

        private AutoLearnClassifyUnlabeledImagesViewModel CreateUnlabeledImagesViewModel()
        {
            return new AutoLearnClassifyUnlabeledImagesViewModel(this);
        }
        private AutoLearnClassifyImagesViewModel CreateImagesViewModel()
        {
            return new AutoLearnClassifyImagesViewModel(this);
        }

        private void StandardPropertySheet_ExpressionChanged(StandardPropertySheetViewModel viewModel)
        {
            // Copies the new expression onto the unlabeled-images child.
            UnlabeledImagesViewModel.Expression = viewModel.Expression;
        }

        #endregion private
    }
}

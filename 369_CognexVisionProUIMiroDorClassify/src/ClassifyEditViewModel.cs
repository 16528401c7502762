/*
 * Edit view model for the classify tool. It receives the tab view models, sets itself as each
 * tab's Parent, and passes Subject and SubjectInUse down to each tab whenever the base class calls
 * the matching overrides. Image reads and writes the subject's input image. Each request for a
 * tool result builds a new ResultsTab bound to the current subject. SetSelectedTab acts only on
 * the train tab, where it resets that tab's selected index.
 */
namespace Cognex.VisionProUI.MiroDor.Classify.Controls
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using MivaNix;
    using MivaNix.MiroDor;
    using Cognex.VisionProUI.Controls.Internal.ViewModels;
    using Cognex.VisionProUI.MiroDor.Classify.Controls.Controls;
    using Cognex.VisionProUI.MiroDor.Classify.Controls.Controls.ViewModel;
    using Cognex.VisionProUI.MiroDor.Classify.Controls.Properties;

    /// <summary>
    /// WPF ViewModel for VisionToolEditBase
    /// </summary>
    public class ClassifyEditViewModel :
        ToolEditBaseViewModel<ClassifyTool>

    {
        /// <summary>
        /// Initial and maximum count are both one, so at most one caller holds it at a time;
        /// callers do their own waiting and releasing.
        /// </summary>
        public SemaphoreSlim SubjectChangingSemaphore { get; } = new SemaphoreSlim(1, 1);
        private readonly List<ClassifyViewModel> _tabVms;
        private StateHelper _state = new StateHelper();
        public ClassifyEditViewModel(List<ClassifyViewModel> viewModels) : base()
        {
            // Keeps the caller's list itself rather than a copy.
            _tabVms = viewModels;
            foreach (var vm in _tabVms)
            {
                vm.Parent = this;
            }

            // Items appear in the order they are appended here; the same ToolBarSeparator instance
            // is appended twice.
            ToolBarItems.Add(RunToolBarButton);
            ToolBarItems.Add(LocalDisplayToolBarToggleButton);
            ToolBarItems.Add(FloatingDisplayToolBarButton);
            ToolBarItems.Add(ToolBarSeparator);
            ToolBarItems.Add(OpenToolBarButton);
            ToolBarItems.Add(SaveToolBarButton);
            ToolBarItems.Add(SaveAsToolBarButton);
            ToolBarItems.Add(ResetToolBarButton);
            ToolBarItems.Add(ToolBarSeparator);
            ToolBarItems.Add(ShowFloatingResultsToolBarButton);
            ToolBarItems.Add(ShowToolTipsToolBarToggleButton);
            ToolBarItems.Add(HelpToolBarButton);
        }

        public IImage Image
        {
            get => Subject?.InputImage;
            set
            {
                // With no subject the new value is dropped and no change is raised.
                if (Subject != null)
                {
                    Subject.InputImage = value;
                    OnPropertyChanged();
                }
            }
        }
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            foreach (var viewModel in _tabVms)
            {
                viewModel.Subject = Subject;
            }

            // A floating results window whose content is not a ResultsTab is left unchanged.
            if (FloatResultsWindow?.Content is ResultsTab resultsTab)
            {
                resultsTab.ViewModel.Subject = Subject;
            }
        }

        public StateHelper State
        {
            get => _state;
            set => SetBackingField(ref _state, value);
        }

        /// <summary>
        /// Gets the name of the tool edit control associated 
        /// with this tool.
        /// </summary>
        public override string EditControlName => "EvmeVioEdit";

        public override string HelpXml => Resources.Browsigator9x;

        protected override object GetToolResult()
        {
            // Each call makes a new view that is bound to the current subject; OnSubjectChanged
            // later updates only the one hosted in FloatResultsWindow.
            var resultsTab = new ResultsTab();
            resultsTab.ViewModel.Subject = Subject;
            return resultsTab;
        }

        protected override void UpdateSubjectInUseForComponents()
        {
            foreach (var vm in _tabVms)
            {
                vm.SubjectInUse = SubjectInUse;
            }
        }

        public override void Dispose()
        {
            // Clears the subject before the base class disposes.
            Subject = null;
            base.Dispose();
        }

        public void SetSelectedTab(string selectedTabName)
        {
            if (selectedTabName == "TrainTabItem")
            {
                ((TrainTabViewModel)_tabVms.First(tab => tab.GetType() == typeof(TrainTabViewModel))).ResetSelectedIndex();
            }
        }
    }
}

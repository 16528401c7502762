/*
 * Keeps a list of per-class result rows in step with the attached tool's latest result. The result
 * is read again when the subject changes, when the subject reports flag 4096, and when events
 * resume. Each of these assignments goes through SetResult, which notifies listeners and rebuilds
 * AllResults from scratch.
 */
using MivaNix.MiroDor;
using Cognex.VisionProUI.Implementation.Internal;
using System.Collections.ObjectModel;

namespace Cognex.VisionProUI.MiroDor.Classify.Controls.Controls.ViewModel
{
    public class ResultsTabViewModel : ClassifyViewModel
    {
        private ClassifyResult _result;
        public ObservableCollection<ResultItemViewModel> AllResults
        {
            get
            {
                return _allResults;
            }
            set
            {
                SetBackingField(ref _allResults, value, "AllResults");
            }
        }
        protected override void OnSubjectChanged()
        {
            Result = Subject?.Result;
        }
protected override void OnSubjectValuesChanged(object sender, MivaNix.ChangedEventArgs e)
{
    if (e.StateFlags.HasFlag(4096L))
    {
        Result = Subject?.Result;
    }
}
        private ClassifyResult Result
        {
            get
            {
                return _result;
            }
            set
            {
                SetResult(value);
            }
        }
        private void SetResult(ClassifyResult result)
        {
            _result = result;
            OnPropertyChanged("Result");
            OnResultChanged();
        }
        private void OnResultChanged()
        {
            // The list is cleared first, so rows never build up across results. With no result or
            // no class results, the list stays empty.
            AllResults.Clear();
            if (Subject?.Result == null || Subject.Result.ClassResults == null)
            {
                return;
            }
            foreach (ClassifyClassResult result in (MivaNix.MiroDor.Implementation.CollectionOfClassifyClassResultPtr)Subject.Result.ClassResults)
            {
                ResultItemViewModel viewModel = new ResultItemViewModel(result);
                AllResults.Add(viewModel);
            }
        }
        public override void ResumeEvents()
        {
            base.ResumeEvents();
            // Reads the result again after events resume, so the rows match the tool's current
            // result.
            Result = Subject?.Result;
        }
        private ObservableCollection<ResultItemViewModel> _allResults = new ObservableCollection<ResultItemViewModel>();
    }
}

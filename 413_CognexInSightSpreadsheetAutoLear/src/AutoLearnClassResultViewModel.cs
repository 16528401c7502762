/*
 * Backs the pass/fail choice for one class of its parent class view model, turning the selected
 * string into the IsFailClass flag and into the label and tooltip shown beside it. It listens to
 * the parent tool's PropertyChanged for IsLastPass so that the tooltip and IsLastPassClass refresh
 * when that flag changes, and Dispose must be called to detach that handler. DoToggleFailClass
 * does nothing while the scoped counter is non-zero, so a command run during an IsFailClass
 * assignment made from code does not call the tool.
 */
using Cognex.Common;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.AutoLearn;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Properties;
using Cognex.Mvvm;
using System;
using System.ComponentModel;

namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels
{
    public class AutoLearnClassResultViewModel : BaseViewModel, IDisposable
    {
        /// <summary>
        /// Choice list for Value; IsFailClass compares Value with the Fail entry, so any other
        /// string, including null, counts as pass.
        /// </summary>
        public static string[] Items { get; } = { Resources.Pass, Resources.Fail };

        private readonly AutoLearnClassViewModel _parentVm;
        private string _classResult;
        /// <summary>
        /// Non-zero only while the IsFailClass setter runs; DoToggleFailClass checks it to skip
        /// calling the tool during that span.
        /// </summary>
        private ScopedCounter _internalUpdate = new ScopedCounter();

        public AutoLearnClassResultViewModel(AutoLearnClassViewModel parentVm)
        {
            _parentVm = parentVm;
            FailClassCommand = new AsyncDelegateCommand(DoToggleFailClass);
            _parentVm.ParentTool.PropertyChanged += ParentTool_PropertyChanged;
        }

        public void Dispose()
        {
            _parentVm.ParentTool.PropertyChanged -= ParentTool_PropertyChanged;
        }

        private void ParentTool_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(AutoLearnClassifier.IsLastPass))
            {
                NotifyLastPassChanged();
            }
        }

        public string Value
        {
            get => _classResult;
            set
            {
                // SetField returns false when the value is unchanged, so repeated assignments
                // raise no extra notifications.
                if (SetField(ref _classResult, value))
                {
                    this.FirePropertyChangedExplicit(nameof(ClassFailLabel));
                    NotifyLastPassChanged();
                }
            }
        }

        public bool IsFailClass
        {
            get => Value == Resources.Fail;
            set
            {
                using (_internalUpdate.Increment())
                {
                    // Assigning Value raises notifications only when it changes; the two calls
                    // after it fire even when Value was already the requested string.
                    Value = value ? Resources.Fail : Resources.Pass;
                    this.FirePropertyChangedExplicit(nameof(ClassFailLabel));
                    NotifyLastPassChanged();
                }
            }
        }

        /// <summary>
        /// True only for a pass class while the tool reports IsLastPass; e.g. Value Pass with
        /// IsLastPass true gives true, and Value Fail gives false whatever the tool says.
        /// </summary>
        public bool IsLastPassClass => !IsFailClass && _parentVm.ParentTool.IsLastPass;

        private void NotifyLastPassChanged()
        {
            this.FirePropertyChangedExplicit(nameof(ClassFailToolTip));
            this.FirePropertyChangedExplicit(nameof(IsLastPassClass));
        }

        public string ClassFailLabel
        {
            get
            {
                if (!IsFailClass)
                    return Resources.NoEffectOnToolPassFail;

                return Resources.SetToolFailure;
            }
        }

        public string ClassFailToolTip
        {
            get
            {
                // IsLastPassClass is tested first because it already implies a pass class, so its
                // tooltip takes priority over the plain pass one.
                if (IsLastPassClass)
                    return string.Format(Resources.CannotSetAllClassesToFailToolTipFormat, Resources.Pass, _parentVm.ClassName, Resources.Fail);
                else if (IsFailClass)
                    return Resources.PredictingThisClassWillCauseTheToolToReportAFailureToolTip;
                else
                    return Resources.PredictingThisClassWillNotAffectToolReportingToolTip;
            }
        }

        public AsyncDelegateCommand FailClassCommand { get; private set; }

        private async System.Threading.Tasks.Task DoToggleFailClass()
        {
            if (!_internalUpdate.IsZero)
                return;

            // Sends the class name with the current IsFailClass, which is the state after the
            // bound change.
            await _parentVm.ParentTool.ToggleFailClass(_parentVm.ClassName, IsFailClass);
        }
    }
}

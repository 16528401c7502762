using System;
using System.Windows.Threading;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels
{
    /// <summary>
    /// Base of the view models whose subject changes on other threads (no part held it; written from its callers in
    /// parts 145 and 284): CurrentDispatcher is the dispatcher of the thread that made the view model (the UI's),
    /// and InvokeAction runs an action there, at once where the caller is already on it (BeginInvokeAction queues it).
    /// </summary>
    public class MultiThreadedViewModel : NotifyObject, IMultiThreadedViewModel
    {
        protected bool _subjectInUse;

        public MultiThreadedViewModel()
        {
            CurrentDispatcher = Dispatcher.CurrentDispatcher;
        }

        /// <summary>The dispatcher of the UI thread that the view model's bound collections belong to.</summary>
        public Dispatcher CurrentDispatcher { get; set; }

        /// <summary>True while the subject is busy on another thread (a run); the commands that change it are off then.</summary>
        public bool SubjectInUse
        {
            get { return _subjectInUse; }
            set { if (SetBackingField(ref _subjectInUse, value)) UpdateSubjectInUseForComponents(); }
        }

        /// <summary>Passes a change of SubjectInUse on to the view model's component view models (the tool edits' tabs and editors override it).</summary>
        protected virtual void UpdateSubjectInUseForComponents()
        {
        }

        /// <summary>Runs action on CurrentDispatcher's thread and waits for it.</summary>
        protected void InvokeAction(Action action)
        {
            if (CurrentDispatcher == null || CurrentDispatcher.CheckAccess())
                action();
            else
                CurrentDispatcher.Invoke(action);
        }

        /// <summary>Queues action on CurrentDispatcher's thread and returns at once (it runs later even where the caller is on that thread).</summary>
        protected void BeginInvokeAction(Action action)
        {
            if (CurrentDispatcher == null)
                action();
            else
                CurrentDispatcher.BeginInvoke(action);
        }
    }
}

using System;
using System.Windows;
using System.Windows.Media;
using Cognex.Dependency;
using Cognex.Explorer.Common;
using Cognex.Explorer.Internal;
using Cognex.Explorer.Views;

namespace Cognex.Explorer.ViewModels
{
#if DOCUMENT_VIEW_MODEL_OLDER_CONTENT_PAGE_HOST // kept out: IContentPageHost is built from ViewModels/IContentPageHost.cs (ContentPages, Remove(IContentPageViewModel)), the form its implementers take
    /// <summary>
    /// IDocument implements this interface so the ShellViewModel can provide
    /// host-level services such as close.
    /// </summary>
    internal interface IContentPageHost
    {
        /// <summary>
        /// called by document on close
        /// </summary>
        /// <param name="page"></param>
        void Remove(IContentPageViewModel page);
    }
#endif

    /// <summary>
    /// ViewModel for IDocument interface implementations
    /// </summary>
    internal class DocumentViewModel : ContentPageViewModel
    {
        /// <summary>
        /// Reference to the host content page.
        /// </summary>
        private readonly IContentPageHost hostPage;

        /// <summary>
        /// Reference to the closeable data model that is wrapped by this document view model
        /// </summary>
        private readonly ICloseableDocument dataModel;

        /// <summary>
        /// Reference to an IDispatcher instance used to marshall calls on dataModel to the correct threading context.
        /// </summary>
        private readonly IDispatcher dispatcher;

        /// <summary>
        /// Relay command used to implement the Close command.
        /// </summary>
        private readonly RelayCommand<object> CloseCommandField;

        /// <summary>
        /// Gets the framework element that is hosted by this document view model
        /// </summary>
        /// <summary>
        /// The page of one open document: it follows the document's property changes, close requests
        /// and closing (the handlers below), and the host takes it out of the shell.
        /// </summary>
        public DocumentViewModel(IContentPageHost hostPage, ICloseableDocument dataModel, IDispatcher dispatcher)
        {
            this.hostPage = hostPage;
            this.dataModel = dataModel;
            this.dispatcher = dispatcher;
            CloseCommandField = new RelayCommand<object>(ExecuteCloseCommand, CanExecuteCloseCommand);
            dataModel.PropertyChanged += DocumentPropertyChanged;
            dataModel.CloseRequested += OnCloseRequested;
            dataModel.Closing += OnClosing;
        }

        public FrameworkElement HostedContent => (FrameworkElement)dataModel.HostedContent;

        /// <summary>
        /// Gets the ImageSource representing the icon for this document view model 
        /// </summary>
        public override ImageSource Icon => dataModel.Icon?.Content;

        /// <summary>
        /// Gets the Close command.
        /// </summary>
        public RelayCommand<object> CloseCommand => CloseCommandField;

        /// <summary>
        /// Triggers close on the document.
        /// </summary>
        public override void Close()
        {
            // Closing is delegated to the data model. Any follow-up, such as detaching handlers,
            // happens when the model raises its Closing event.
            dataModel.Close();
        }

        /// <summary>
        /// Determines if this document view model represents data that has changed and requires a save operation,
        /// </summary>
        public override bool HasChanges => dataModel.HasChanges;

        /// <summary>
        /// Triggers a save on the contained data
        /// </summary>
        public override void SaveChanges()
        {
            dataModel.SaveChanges();
        }

        /// <summary>
        /// Determines if this document view model is requesting attention.
        /// </summary>
        public override bool IsRequestingAttention => dataModel.IsRequestingAttention;

        /// <summary>
        /// Determines if this document view data model can be closed.
        /// </summary>
        /// <returns>

        /// true if this document view model can be closed, false otherwise.
        /// </returns>
        public override bool CanClose()
        {
            return dataModel.CanClose;
        }

        /// <summary>
        /// Gets the tile of the document represented by this document view model.
        /// </summary>
        public override string Title => (string)dataModel.Title;

        /// <summary>
        /// Gets the tool tip for the document represented by this document view model.
        /// </summary>
        public override string ToolTip => (string)dataModel.ToolTip;

        /// <summary>
        /// Gets or Sets the IsActive property for the document.
        /// </summary>
        public override bool IsActive
        {
            get
            {
                return dataModel.IsActive;
            }

            set
            {
                // Writes go straight to the document. Bindings see the new value only when the
                // document raises PropertyChanged.
                dataModel.IsActive = value;
            }
        }
        
        /// <summary>
        /// Handles property changed notification from the document
        /// </summary>
        /// <param name="propertyName">
        /// The name of the property that changed.
        /// </param>
        private void DocumentPropertyChanged(string propertyName)
        {
            //forward the property change notification to our bindings
            if (!dispatcher.CheckAccess())
            {
                // Not on the dispatcher's thread: re-queue this same handler there so
                // OnPropertyChanged always runs on the dispatcher's thread. The check is repeated
                // when the queued call runs.
                dispatcher.BeginInvoke(new Action(() => { DocumentPropertyChanged(propertyName); }));
            }
            else
            {
                // Already on the dispatcher's thread, so the notification can be raised directly.
                OnPropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Determines if the Close command can execute.
        /// </summary>
        /// <param name="o">
        /// The optional close command parameter.
        /// </param>
        /// <returns>

        /// True if we can close
        /// </returns>
        private bool CanExecuteCloseCommand(object o)
        {
            // The command's enabled state follows the data model's CanClose, so the close button
            // tracks whether the document allows closing.
            return CanClose();
        }

        /// <summary>
        /// Executes the close command.
        /// </summary>
        /// <param name="o">
        /// The optional close command parameter.
        /// </param>
        private void ExecuteCloseCommand(object o)
        {
            if (HasChanges)
            {
                // A false result means the user cancelled, and the page stays open. With no
                // unsaved changes the dialog is skipped entirely.
                if (!UnsavedChangesView.ShowUnsavedChanges(new IContentPageViewModel[] { this }))
                {
                    return;
                }
            }

            // Removal goes through the host. This view model only asks to be taken out of the
            // shell and does not close the data model itself.
            ClosePage();
        }

        /// <summary>
        /// Handles the close requested event raised from the dataModel
        /// </summary>
        /// <param name="sender">
        /// The sender object
        /// </param>
        /// <param name="args">
        /// The event args.
        /// </param>
        private void OnCloseRequested(object sender, CloseRequestedEventArgs args)
        {
            //if vetoable, check for unsaved changes
            if (!args.Force && HasChanges)
            {
                // A vetoable close with unsaved changes needs the unsaved-changes dialog, so the
                // prompt is queued on the dispatcher rather than shown on the thread that raised
                // the event. The handler returns before the user answers.
                dispatcher.BeginInvoke(new Action(HandleCloseRequestedUi));
            }
            else if (CanClose())
            {
                // A forced close, or one with nothing unsaved, skips the prompt but still respects
                // CanClose. A false result leaves the page open without notice.
                ClosePage();
            }
        }

        /// <summary>
        /// Performs the close operation on this document view model
        /// </summary>
        private void ClosePage()
        {
            // The host is the one that takes this page out of the shell.
            hostPage.Remove(this);
        }

        /// <summary>
        /// Handles the closing event raised from the dataModel by detaching from its events.
        /// </summary>
        /// <param name="sender">
        /// The sender object
        /// </param>
        /// <param name="eventArgs">
        /// The event args.
        /// </param>
        private void OnClosing(object sender, EventArgs eventArgs)
        {
            // Unsubscribe from every event hooked on the data model so a closing document no
            // longer calls back into this view model. This handler also removes itself, so it runs
            // at most once.
            dataModel.Closing -= OnClosing;
            dataModel.CloseRequested -= OnCloseRequested;
            dataModel.PropertyChanged -= DocumentPropertyChanged;
        }

        /// <summary>
        /// Handles close requested with vetoable support from the UI Thread.
        /// </summary>
        private void HandleCloseRequestedUi()
        {
            // The dialog result is checked first, so CanClose is asked only after the user agrees.
            // Changes may have been saved from the dialog in the meantime.
            if (UnsavedChangesView.ShowUnsavedChanges(new IContentPageViewModel[] { this }) && CanClose())
            {
                ClosePage();
            }
        }
    }

}

/*
 * Code-behind for the localization editor. Each time the subject changes, it builds a new
 * LocalizationEditorViewModel under SyncRoot and binds it as the DataContext. The previous model's
 * events are unsubscribed first, and the current model's are unsubscribed again on close. The
 * editor is enabled only while the environment mode is Stopped.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using System.Threading;
using Cognex.Designer.ProjectLocalization.IDE.ViewModel;
using System.Windows.Controls;
using Cognex.Designer.ProjectLocalization.IDE.Properties;

namespace Cognex.Designer.ProjectLocalization.IDE.View
{
    /// <summary>
    /// Interaction logic for LocalizationEditor.xaml
    /// </summary>
    internal partial class LocalizationEditor : DocumentEditor
    {
        /// <inheritdoc />
        protected override bool GetIsVisibleInTestMode()
        {
            return true;
        }

        /// <inheritdoc />
        protected override void OnClosed()
        {
            // The null check is needed because a view model exists only after an
            // IProjectLocalizationService subject has been set.
            ViewModel?.UnsubscribeEvents();

            base.OnClosed();
        }

        /// <inheritdoc />
        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // Any mode other than Stopped disables the whole editor, and WPF then ignores input to
            // it and its children.
            IsEnabled = args.Mode == DevEnvMode.Stopped;
        }

        /// <inheritdoc />
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            var syncBase = SyncRoot;
            var lockTaken = false;
            try
            {
                // The lockTaken overload lets the finally block release the monitor only when it
                // was actually acquired.
                Monitor.Enter(syncBase, ref lockTaken);

                 var service = Subject as IProjectLocalizationService;
                // A null subject, or one of another type, leaves the existing view model and
                // DataContext untouched. The early return still runs the finally block.
                if(service == null)
                    return;

                // Unsubscribing the old model before replacing it keeps the discarded model from
                // still receiving events.
                ViewModel?.UnsubscribeEvents();
                ViewModel = new LocalizationEditorViewModel(service, EditorLocalization, NotificationWindow, DialogService, Configuration, ExceptionHandling);

                DataContext = ViewModel;
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(syncBase);
            }
        }
    }
}

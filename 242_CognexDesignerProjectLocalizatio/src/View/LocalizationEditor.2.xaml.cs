/*
 * Hosts the localization editor document and binds it to a LocalizationEditorViewModel built over
 * the subject whenever the subject is an IProjectLocalizationService. The view model receives five
 * named controls from the markup. It is unsubscribed when it is replaced and again when the editor
 * closes. The editor is enabled only while the environment is in Design mode.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Cognex.Designer.Core.Utils.Extensions;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.ProjectLocalization.IDE.ViewModel;
using Cognex.Designer.ProjectLocalization.IDE.Properties;

namespace Cognex.Designer.ProjectLocalization.IDE.View
{
    /// <summary>
    /// Interaction logic for LocalizationEditor.xaml
    /// </summary>
    internal partial class LocalizationEditor : DocumentEditor
    {
        /// <summary>
        /// Makes overlapping subject changes swap _viewModel and DataContext one at a time.
        /// </summary>
        private readonly object _subjectLock = new object();

        /// <inheritdoc />
        protected override bool GetIsVisibleInTestMode()
        {
            return true;
        }

        /// <inheritdoc />
        protected override void OnClosed()
        {
            // The null check covers an editor whose subject never was an
            // IProjectLocalizationService, so no view model was created.
            _viewModel?.UnsubscribeEvents();

            base.OnClosed();
        }

        /// <inheritdoc />
        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // Any mode other than Design disables the whole editor.
            IsEnabled = (args.Mode == DevEnvMode.Design);
        }

        /// <inheritdoc />
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            lock (_subjectLock)
            {
                // A null subject or one of another type leaves the current view model and
                // DataContext unchanged.
                if (!(Subject is IProjectLocalizationService viewable))
                {
                    return;
                }

                // A new view model replaces the old one, which is unsubscribed first; OnClosed
                // unsubscribes the latest one.
                _viewModel?.UnsubscribeEvents();
                _viewModel = new LocalizationEditorViewModel(viewable, NameLL, DescriptionLL, TaglineLL, WrongValueLL, ObjectExceptionLL);
                DataContext = _viewModel;
            }
        }
    }
}

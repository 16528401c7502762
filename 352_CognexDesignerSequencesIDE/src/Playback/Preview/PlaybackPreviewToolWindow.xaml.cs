/*
 * Handles keyboard navigation and the view model's lifecycle in the playback preview tool window,
 * and provides three object editors for sequence blocks. Property changes on the window either
 * move keyboard focus or rebuild the view model. Ctrl plus an arrow key steps through the view
 * model's acquisitions or bursts. Each editor opens a modal dialog seeded with the block's current
 * setting and writes the result back only when the dialog returns true.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Designer.UI.Utils;
using System.ComponentModel;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Communications.Internal.Blocks.Data;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
namespace Cognex.Designer.Sequences.IDE.Playback.Preview
{
    [ExportToolWindow(ToolWindowName = "playbackpreview"), Shared]
    public partial class PlaybackPreviewToolWindow : ToolViewModelBase
    {
        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            // An IsActive change only moves focus. An IsLayoutVisible change creates or disposes
            // the view model to match the new visibility.
            if (propertyName == nameof(IsActive))
            {
                FocusWhenActive();
                return;
            }
            if (propertyName == nameof(IsLayoutVisible))
            {
                UpdateViewModel();
            }
        }

        private void HandlePreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Equality means only Ctrl alone qualifies. Ctrl+Shift+Left, for instance, is ignored.
            if (Keyboard.Modifiers != ModifierKeys.Control)
            {
                return;
            }
            switch (e.Key)
            {
                case Key.Left:
                case Key.Right:
                {
                    // This guard also prevents a modulo by zero in the wrap-around below.
                    if (viewModel.Acquisitions == null || viewModel.Acquisitions.Length == 0)
                    {
                        break;
                    }
                    // The cast selects the non-generic Array.IndexOf, which matches the selection
                    // by Equals.
                    int acquisitionIndex = Array.IndexOf((Array)viewModel.Acquisitions, viewModel.SelectedAcquisition);
                    int step = e.Key == Key.Left ? -1 : 1;
                    // Adding Length before the modulo keeps the index non-negative, so stepping
                    // left from the first acquisition wraps to the last. When the selection is not
                    // in the array, IndexOf returns -1; Left then lands on the second-to-last
                    // entry and Right on the first. A missing or empty array is skipped above.
                    acquisitionIndex = (acquisitionIndex + step + viewModel.Acquisitions.Length) % viewModel.Acquisitions.Length;
                    viewModel.SelectedAcquisition = viewModel.Acquisitions[acquisitionIndex];
                    // Marking the event handled stops the arrow key from also reaching the focused
                    // child control.
                    e.Handled = true;
                    break;
                }
                case Key.Up:
                case Key.Down:
                {
                    if (viewModel.Bursts == null || viewModel.Bursts.Length == 0)
                    {
                        break;
                    }
                    int burstIndex = Array.IndexOf((Array)viewModel.Bursts, viewModel.SelectedBurst);
                    // Up selects the previous burst and Down the next. Wrapping works as for
                    // acquisitions: with 4 bursts and the first selected, Up gives (0 - 1 + 4) % 4
                    // = 3, the last.
                    int step = e.Key == Key.Up ? -1 : 1;
                    burstIndex = (burstIndex + step + viewModel.Bursts.Length) % viewModel.Bursts.Length;
                    viewModel.SelectedBurst = viewModel.Bursts[burstIndex];
                    e.Handled = true;
                    break;
                }
            }
        }

        private void UpdateViewModel()
        {
            if (IsLayoutVisible)
            {
                // A fresh view model is built from the playback source and settings. It is
                // assigned to both the field and DataContext, so the bindings and the key handler
                // share one object.
                DataContext = viewModel = new PlaybackPreviewViewModel((IDevEnvModeProvider)DevEnvModeProvider, playbackSource, playbackSettings);
                return;
            }
            // When the layout is hidden, the current view model is disposed. Clearing the field
            // and DataContext afterward detaches the bindings.
            PlaybackPreviewViewModel playbackPreviewViewModel = viewModel;
            if (playbackPreviewViewModel != null)
            {
                playbackPreviewViewModel.Dispose();
            }
            viewModel = null;
            DataContext = null;
        }

        private void FocusWhenActive()
        {
            if (!IsActive)
            {
                return;
            }
            // Focus() sets logical focus, and Keyboard.Focus gives this window keyboard focus so
            // the preview key events reach HandlePreviewKeyDown.
            Focus();
            Keyboard.Focus(this);
        }
    }
}
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof(IObjectEditor))]
    public class FormatInputBufferBlockEditor : ObjectEditor<FormatInputBufferBlock>
    {
        public override void Open(IApplicationComponent subject, string path = "")
        {
            FormatInputBufferBlock formatInputBufferBlock = subject as FormatInputBufferBlock;
            // The dialog is seeded with the block's current data format, in Input mode.
            DataDescriptionCollectionWindow dataDescriptionCollectionWindow = new DataDescriptionCollectionWindow(formatInputBufferBlock.DataFormat, FormatBufferDataDescriptionCollectionEditMode.Input);
            bool? nullable = WindowManager.ShowCenteredDialog(dataDescriptionCollectionWindow);
            // Both a false result and a null result leave the block unchanged.
            if (nullable != true)
            {
                return;
            }
            // The dialog's Settings is cast back to the collection type and replaces the block's
            // data format.
            formatInputBufferBlock.DataFormat = (FormatBufferDataDescriptionCollection)dataDescriptionCollectionWindow.Settings;
        }
    }
    [Export(typeof(IObjectEditor))]
    public class FormatOutputBufferBlockEditor : ObjectEditor<FormatOutputBufferBlock>
    {
        public override void Open(IApplicationComponent subject, string path = "")
        {
            FormatOutputBufferBlock formatOutputBufferBlock = subject as FormatOutputBufferBlock;
            // This is the same flow as the input editor, except that the dialog opens in Output
            // mode.
            DataDescriptionCollectionWindow dataDescriptionCollectionWindow = new DataDescriptionCollectionWindow(formatOutputBufferBlock.DataFormat, FormatBufferDataDescriptionCollectionEditMode.Output);
            bool? nullable = WindowManager.ShowCenteredDialog(dataDescriptionCollectionWindow);
            if (nullable != true)
            {
                return;
            }
            formatOutputBufferBlock.DataFormat = (FormatBufferDataDescriptionCollection)dataDescriptionCollectionWindow.Settings;
        }
    }
    [Export(typeof(IObjectEditor))]
    internal class DatabaseWriterBlockObjectEditor : ObjectEditor<DataBaseWriterBlock>
    {
        public override void Open(IApplicationComponent subject, string path = "")
        {
            // The configuration dialog starts from the block's current table so the user sees the
            // existing choice.
            DatabaseWriterConfiguration databaseWriterConfiguration = new DatabaseWriterConfiguration();
            DataBaseWriterBlock dataBaseWriterBlock = (DataBaseWriterBlock)subject;
            string previousTable = dataBaseWriterBlock.SelectedTable;
            databaseWriterConfiguration.SelectedTable = previousTable;
            bool? nullable = WindowManager.ShowCenteredDialog(databaseWriterConfiguration);
            if (nullable != true)
            {
                return;
            }
            string selectedTable = databaseWriterConfiguration.SelectedTable;
            // Static string.Equals treats two nulls as equal. If "A" is kept as "A", the block's
            // setter is never called; changing to "B" assigns it.
            if (string.Equals(previousTable, selectedTable))
            {
                return;
            }
            dataBaseWriterBlock.SelectedTable = selectedTable;
        }
    }
}

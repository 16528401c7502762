/*
 * Hosts one WinForms display control per device of a multi-camera block inside a WPF ItemsControl,
 * and forwards editor lifecycle events to a view model. Setting the subject passes the block to
 * the view model through Model. When the ItemsControl loads, and again whenever its ItemsSource
 * changes, RefreshDisplays finds the WindowsFormsHost in each item's template and puts the
 * matching device's display into it. Saving, change detection, run mode and focus are handed to
 * the view model. OnClose detaches the hosts, removes the ItemsSource handler and closes the view
 * model, in that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Cognex.Common.Wpf.Extensions;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.InSight.IDE;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.InSight.Controls.Display;

namespace Cognex.Designer.InSight.Multicam.IDE.MultiCamera
{
    /// <summary>
    /// Interaction logic for MultiCameraEditor.xaml
    /// </summary>
    public partial class MultiCameraEditor : DocumentEditor, IRunModeAllowed, IPlaybackTarget
    {
        /// <summary>
        /// Set to null in OnClose; Model and OnCurrentDocumentChanged check for null, while the
        /// other handlers use it directly.
        /// </summary>
        private MultiCameraEditorViewModel _viewModel;

        /// <summary>
        /// Result Provider Factory
        /// </summary>
        [Import]
        public IResultProviderFactory _resultProviderFactory { get; set; }

        /// <summary>
        /// Holds the hosts found by the most recent RefreshDisplays pass, so that closing can
        /// detach and dispose exactly those hosts.
        /// </summary>
        private List<WindowsFormsHost> _embeddedDisplays;

        void StatusInformationStateChanged(object sender, EventArgs e)
        {
            Status.Content = _viewModel.StatusInformation;
            // EmptyHighlight and Error both show a red background; Empty and any other state are
            // transparent.
            switch (_viewModel.StatusInformationState)
            {
                case SolmetorStatusInformationState.Empty:
                    Status.Background = Brushes.Transparent;
                    break;
                case SolmetorStatusInformationState.EmptyHighlight:
                    Status.Background = Brushes.Red;
                    break;
                case SolmetorStatusInformationState.Error:
                    Status.Background = Brushes.Red;
                    break;
                default:
                    Status.Background = Brushes.Transparent;
                    break;
            }
        }

        /// <inheritdoc />
        protected override bool GetIsVisibleInTestMode()
        {
            return true;
        }

        void OnItemsControlLoaded(object sender, RoutedEventArgs e)
        {
            // Containers exist once the control has loaded, so displays are filled in right away
            // rather than waiting for an ItemsSource change.
            RefreshDisplays(sender, EventArgs.Empty);

            var dependencyPropertyDescriptor = DependencyPropertyDescriptor.FromProperty(ItemsControl.ItemsSourceProperty, typeof(ItemsControl));
            if (dependencyPropertyDescriptor != null)
            {
                // Removing the handler before adding it keeps repeated Loaded events from
                // registering RefreshDisplays more than once.
                dependencyPropertyDescriptor.RemoveValueChanged(_itemsControl, RefreshDisplays);
                dependencyPropertyDescriptor.AddValueChanged(_itemsControl, RefreshDisplays);
            }
        }

        /// <summary>
        /// Unloads the WindowsFormsHosts
        /// </summary>
        private void UnloadWindowsFormsHosts(bool ended)
        {
            // Each host's Child is cleared before the host is disposed, so the device's display
            // control is detached first.
            foreach (var wfh in _embeddedDisplays)
            {
                wfh.Child = null;
                wfh.Dispose();
            }
            _embeddedDisplays.Clear();
        }

        /// <summary>
        /// Refresh the list of Displays.
        /// </summary>
        void RefreshDisplays(object sender, EventArgs e)
        {
            try
            {
                var hosts = new List<WindowsFormsHost>();

                // Items and _viewModel.Devices are paired by index, so both must have the same
                // order and count; for example, item 2 receives Devices[2].Display.
                for (var i = 0; i < _itemsControl.Items.Count; i++)
                {
                    // ContainerFromItem gives null for items whose container has not been
                    // generated yet; those items are skipped and do not appear in the new host
                    // list.
                    var item = (ContentPresenter)_itemsControl.ItemContainerGenerator.ContainerFromItem(_itemsControl.Items[i]);
                    if (item != null)
                    {
                        // Applying the template first makes sure the named element exists before
                        // FindName looks it up.
                        item.ApplyTemplate();

                        // The host is found by the name "windowsFormsHost" inside the item's
                        // ContentTemplate; items without it are left out.
                        if (item.ContentTemplate.FindName("windowsFormsHost", item) is WindowsFormsHost windowsFormsHost)
                        {
                            hosts.Add(windowsFormsHost);
                            try
                            {
                                windowsFormsHost.Child = (System.Windows.Forms.Control)_viewModel.Devices[i].Display;
                            }
                            catch (Exception)
                            {
                                windowsFormsHost.Child = (System.Windows.Forms.Control)_viewModel.Devices[i].Display;
                            }
                        }
                    }
                }
                // The list is replaced as a whole, so after each pass it tracks only the hosts
                // found in that pass.
                _embeddedDisplays = hosts;
            }
            catch (Exception)
            {
            }
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            // If there is no view model, the Model setter ignores the value, and a subject that is
            // not a MultiCameraBlock is passed on as null.
            Model = Subject as MultiCameraBlock;
        }

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // Both Run and Finished count as run mode; every other mode clears it.
            _viewModel.RunMode = args.Mode == DevEnvMode.Run || args.Mode == DevEnvMode.Finished;
        }

        protected override bool GetHasContentChanged()
        {
            // The document counts as changed if either the view model's image properties or the
            // base content have changed.
            return _viewModel.ImagePropertiesChanged() || base.GetHasContentChanged();
        }

        protected override bool SaveChanges()
        {
            // Image properties are stored before the base save runs.
            _viewModel.SaveImageProperties();
            return base.SaveChanges();
        }

        protected override void OnClose()
        {
            // Hosts are released before DataContext is cleared and the view model is closed, while
            // the devices' displays are still reachable.
            UnloadWindowsFormsHosts(true);
            DataContext = null;

            var dependencyPropertyDescriptor = DependencyPropertyDescriptor.FromProperty(ItemsControl.ItemsSourceProperty, typeof(ItemsControl));
            if (dependencyPropertyDescriptor != null)
            {
                dependencyPropertyDescriptor.RemoveValueChanged(_itemsControl, RefreshDisplays);
            }

            _viewModel.OnClose();
            _viewModel = null;

            base.OnClose();
        }

        protected override void OnCurrentDocumentChanged(bool isCurrent)
        {
            if (_viewModel != null)
            {
                // When the document loses focus, OnLostFocus runs before the displays are
                // deactivated; when it becomes current, the displays are only activated.
                if (!isCurrent) _viewModel.OnLostFocus();
                _viewModel.SetDisplaysActive(isCurrent);
            }
        }

        MultiCameraBlock Model
        {
            get
            {
                return _viewModel == null ? null : (MultiCameraBlock)_viewModel.MultiCameraBlock;
            }
            set
            {
                if (_viewModel != null)
                {
                    _viewModel.MultiCameraBlock = value;
                }
            }
        }

        /// <summary>
        /// Occurs when the label of a device is pressed.
        /// </summary>
        private void OnOpenDevicePage(object sender, MouseButtonEventArgs e)
        {
            // The label's text is used as the device name, the same key that
            // OnToolbarItemMouseDown takes from DeviceItem.Name.
            if (sender is Label labelUi)
                _viewModel.OnLabelMouseDown((String)labelUi.Content);
        }

        private void OnToolbarItemMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is ToolBarTray toolBarTray)
            {
                if (toolBarTray.DataContext is DeviceItem vm)
                {
                    _viewModel.OnLabelMouseDown(vm.Name);
                }
            }
        }

        /// <summary>
        /// KeyDown event handler for the UserControl's contained SolmetorDisplay controls.
        /// This will need to translate the Winforms KeyEventArgs to WPF KeyEventArgs.
        /// </summary>
        /// <param name="sender">The display control that initiated the keystroke event.</param>
        /// <param name="e">The keystroke event parameters, for a Winforms KeyDown event.</param>
        private void OnDisplayControlEmbeddedDisplayKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Convert the Winforms KeyEventArgs to WPF KeyEventArgs,
            // and raise it on this UserControl:
            System.Windows.Input.KeyEventArgs kea = e.ToWpfKeyEventArgs(this, UIElement.KeyDownEvent);
            // When the conversion returns null, no event is raised on this control.
            if (kea != null)
                RaiseEvent(kea);
        }

        /// <summary>
        /// Task associated with this editor.
        /// </summary>
        public Task Task
        {
            get
            {
                var block = Subject as MultiCameraBlock;
                // Null when the subject is not a MultiCameraBlock or when its parent is not a
                // Task.
                return block?.Parent as Task;
            }
        }

        /// <summary>
        /// Returns true if we should run mode aware.
        /// </summary>
        public bool IsRunModeAllowed
        {
            // Reads the view model directly, so it relies on the editor not having been closed.
            get { return _viewModel.IsRunModeAllowed; }
        }

        /// <summary>
        /// CanPlayback event.
        /// </summary>
        public event EventHandler CanPlaybackChanged;

        /// <summary>
        /// True if this document can playback.
        /// </summary>
        public bool CanPlayback => true;
    }
}

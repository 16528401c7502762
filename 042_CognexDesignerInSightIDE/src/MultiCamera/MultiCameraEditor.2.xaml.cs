/*
 * Code-behind for an editor that shows one hosted Windows Forms display per camera device and
 * routes editor lifecycle events to a view model. Once the editor loads, and whenever the items
 * control's source changes, each generated item container is searched for its named
 * WindowsFormsHost and that host is given the display of the device at the same index. The
 * collected hosts are kept so that closing can detach and dispose them. Run mode, save state,
 * focus, label clicks and display key presses are forwarded to the view model or re-raised as WPF
 * events.
 */
using Cognex.Common.Wpf.Extensions;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;

namespace Cognex.Designer.InSight.IDE.MultiCamera
{
    /// <summary>
    /// Interaction logic for MultiCameraEditor.xaml
    /// </summary>
    public partial class MultiCameraEditor : DocumentEditor, IRunModeAllowed
    {
        [System.Composition.Import]
        public IResultProviderFactory _resultProviderFactory { get; set; }

        /// <summary>
        /// The editor stays visible in test mode.
        /// </summary>
        protected override bool GetIsVisibleInTestMode()
        {
            return true;
        }

        /// <summary>
        /// Binds displays for the current items first, then watches ItemsSource. Removing the
        /// handler before adding it keeps a repeated Loaded event from subscribing twice.
        /// </summary>
        private void OnLoad(object sender, RoutedEventArgs e)
        {
            OnItemsSourceChanged(sender, EventArgs.Empty);

            var descriptor = DependencyPropertyDescriptor.FromProperty(ItemsControl.ItemsSourceProperty, typeof(ItemsControl));
            if (descriptor != null)
            {
                descriptor.RemoveValueChanged(_itemsControl, OnItemsSourceChanged);
                descriptor.AddValueChanged(_itemsControl, OnItemsSourceChanged);
            }
        }

        /// <summary>
        /// Clearing Child before Dispose detaches the device's display from the host, then the list
        /// is emptied so no host is released twice.
        /// </summary>
        private void OnItemSourceChanged(bool dispose)
        {
            foreach (WindowsFormsHost dislpay in _winFormsHosts)
            {
                dislpay.Child = null;
                dislpay.Dispose();
            }

            _winFormsHosts.Clear();
        }

        /// <summary>
        /// Item i is paired with the view model device at index i, so the items must be in the same
        /// order as Devices. Items whose container is not yet generated give a null presenter and
        /// are skipped.
        /// </summary>
        private void OnItemsSourceChanged(object sender, EventArgs e)
        {
            try
            {
                var winFormHosts = new List<WindowsFormsHost>();
                for (int i = 0; i < _itemsControl.Items.Count; i++)
                {
                    var cp = _itemsControl.ItemContainerGenerator.ContainerFromItem(_itemsControl.Items[i]) as ContentPresenter;
                    if (cp != null)
                    {
                        // The template must be applied before FindName can locate the named host
                        // inside it.
                        cp.ApplyTemplate();
                        var host = cp.ContentTemplate.FindName(StringResources.MultiCameraDisplayElementId, cp) as WindowsFormsHost;
                        if (host != null)
                        {
                            winFormHosts.Add(host);
                            // If the first assignment throws, it is tried once more outside this
                            // try. A second failure reaches the outer catch, which ends the loop
                            // and leaves the stored host list unchanged.
                            try
                            {
                                host.Child = _viewModel.Devices[i].Display;
                                continue;
                            }
                            catch (Exception) { }

                            host.Child = _viewModel.Devices[i].Display;
                        }
                    }
                }

                _winFormsHosts = winFormHosts;
            }
            catch (Exception) { }
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // The setter forwards to the view model, so the block is dropped if no view model
            // exists yet.
            _multiCameraBlock = Subject as MultiCameraBlock;
        }

        /// <summary>
        /// Called when [dev env mode changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="Cognex.Designer.Editor.Modes.DevEnvModeChangedEventArgs">DevEnvModeChangedEventArgs</see> instance containing the event data.</param>
        protected override void OnDevEnvModeChanged(object sender, Cognex.Designer.Editor.Modes.DevEnvModeChangedEventArgs args)
        {
            // Run mode is on only for the ValidRun and WebRun modes.
            _viewModel.RunMode = args.Mode == Designer.Editor.Modes.DevEnvMode.ValidRun || args.Mode == Designer.Editor.Modes.DevEnvMode.WebRun;
        }

        protected override bool GetHasContentChanged()
        {
            // Changed image properties count as unsaved content even when the base editor sees no
            // change.
            return _viewModel.ImagePropertiesChanged() || base.GetHasContentChanged();
        }

        protected override bool SaveChanges()
        {
            _viewModel.SaveImageProperties();
            return base.SaveChanges();
        }

        /// <summary>
        /// Teardown order: hosts are released, data binding is cleared and the ItemsSource handler
        /// removed, and only then is the view model closed and dropped.
        /// </summary>
        protected override void OnClose()
        {
            OnItemSourceChanged(true);

            DataContext = null;

            var descriptor = DependencyPropertyDescriptor.FromProperty(ItemsControl.ItemsSourceProperty, typeof(ItemsControl));
            if (descriptor != null)
            {
                descriptor.RemoveValueChanged(_itemsControl, OnItemsSourceChanged);
            }

            _viewModel.OnClose();
            _viewModel = null;

            base.OnClose();
        }

        protected override void OnCurrentDocumentChanged(bool isCurrent)
        {
            // Losing focus is reported before the displays are deactivated, and displays are
            // active only while this document is current.
            if (!isCurrent && _viewModel != null)
            {
                _viewModel.OnLostFocus();
            }

            if (_viewModel != null)
                _viewModel.SetDisplaysActive(isCurrent);
        }

        private MultiCameraBlock _multiCameraBlock
        {
            get
            {
                return _viewModel != null ? _viewModel.MultiCameraBlock : null;
            }

            set
            {
                if (_viewModel != null)
                    _viewModel.MultiCameraBlock = value;
            }
        }

        public bool IsRunModeAllowed
        {
            get { return _viewModel.IsRunModeAllowed; }
        }

        private void OnLabelMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The label's Content is cast to string and passed as the name.
            if (sender is System.Windows.Controls.Label label)
                _viewModel.OnLabelMouseDown((string)label.Content);
        }

        private void OnToolbarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A toolbar click is handled like a label click, using its bound device's name.
            if (sender is ToolBarTray toolbar && toolbar.DataContext is DeviceItem device)
                _viewModel.OnLabelMouseDown(device.Name);
        }

        /// <summary>
        /// Converts Windows Forms key presses from a hosted display into WPF KeyDown events, so WPF
        /// key handling still receives them while focus is inside the display.
        /// </summary>
        private void OnDisplayKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            var args = e.ToWpfKeyEventArgs(this, KeyDownEvent);
            if (args != null)
                RaiseEvent(args);
        }
    }
}

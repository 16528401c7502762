/*
 * Each device of a multi-camera block gets its own WinForms display, shown in a WPF ItemsControl
 * by attaching the device's Display to the "host" WindowsFormsHost in that item's template. The
 * hosts are rebuilt when the control loads and again whenever its ItemsSource changes. OnClose
 * detaches and disposes the hosts, removes the ItemsSource handler, then closes and drops the view
 * model. Status colour, run mode, focus, saving and dirty checks are passed on to the view model,
 * and the subject block reaches it through the MultiCameraBlock setter, which does nothing while
 * the view model is null.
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
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.InSight.IDE;
using Cognex.Designer.InSight.Multicam.IDE.Properties;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;

namespace Cognex.Designer.InSight.Multicam.IDE.MultiCamera;

public partial class MultiCameraEditor : DocumentEditor, IRunModeAllowed, ITaskFilmstripTarget
{
    [Import]
    public IResultProviderFactory _resultProviderFactory { get; set; }

    private MultiCameraEditorViewModel _viewModel;

    private List<WindowsFormsHost> _displayHosts = [];

    /// <summary>
    /// Shows the view model's status text; Warning and Error turn the background red, and every
    /// other state, NoConnection included, leaves it transparent.
    /// </summary>
    private void Status_Changed(object sender, EventArgs e)
    {
        Status.Content = _viewModel.StatusInformation;
        switch (_viewModel.StatusInformationState)
        {
        case SolmetorStatusInformationState.Warning:
        case SolmetorStatusInformationState.Error:
            Status.Background = Brushes.Red;
            break;
        case SolmetorStatusInformationState.NoConnection:
            Status.Background = Brushes.Transparent;
            break;
        default:
            Status.Background = Brushes.Transparent;
            break;
        }
    }

    protected override bool GetIsVisibleInTestMode()
    {
        return true;
    }

    private void ItemsControl_Loaded(object sender, RoutedEventArgs e)
    {
        UpdateDisplayHostCollectionAndSelectedItem(sender, EventArgs.Empty);

        DependencyPropertyDescriptor dependencyPropertyDescriptor = DependencyPropertyDescriptor.FromProperty(ItemsControl.ItemsSourceProperty, typeof(ItemsControl));
        if (dependencyPropertyDescriptor != null)
        {
            // Removing before adding keeps repeated Loaded events from registering the handler
            // more than once.
            dependencyPropertyDescriptor.RemoveValueChanged(_itemsControl, UpdateDisplayHostCollectionAndSelectedItem);
            dependencyPropertyDescriptor.AddValueChanged(_itemsControl, UpdateDisplayHostCollectionAndSelectedItem);
        }
    }

    private void DeleteHosts(bool forceDispose)
    {
        foreach (WindowsFormsHost item in _displayHosts)
        {
            // Each device display is detached from its host before the host is disposed, and the
            // list is then emptied.
            item.Child = null;
            item.Dispose();
        }

        _displayHosts.Clear();
    }

    private void UpdateDisplayHostCollectionAndSelectedItem(object sender, EventArgs e)
    {
        try
        {
            List<WindowsFormsHost> list = [];
            // Item index i is taken to match _viewModel.Devices[i]. Items without a generated
            // container or without a "host" element are skipped while the index still advances, so
            // the pairing stays aligned. For example, with three items whose second container is
            // null, the list holds two hosts, bound to Devices[0] and Devices[2].
            for (int i = 0; i < _itemsControl.Items.Count; i++)
            {
                var contentPresenter = (ContentPresenter)_itemsControl.ItemContainerGenerator.ContainerFromItem(_itemsControl.Items[i]);
                if (contentPresenter == null)
                {
                    continue;
                }

                // Applying the template first ensures its named parts exist, so FindName can
                // locate "host".
                contentPresenter.ApplyTemplate();
                var windowsFormsHost = contentPresenter.ContentTemplate.FindName("host", contentPresenter) as WindowsFormsHost;
                if (windowsFormsHost == null)
                {
                    continue;
                }

                list.Add(windowsFormsHost);

                // If the assignment throws it is tried once more; an exception from that second
                // try reaches the outer catch.
                try
                {
                    windowsFormsHost.Child = _viewModel.Devices[i].Display;
                }
                catch (Exception)
                {
                    windowsFormsHost.Child = _viewModel.Devices[i].Display;
                }
            }

            // The host list is replaced only when the loop completes; if an exception occurs, the
            // previous list is kept.
            _displayHosts = list;
        }
        catch (Exception)
        {
            // ignored
        }
    }

    protected override void OnSubjectChanged()
    {
        base.OnSubjectChanged();
        MultiCameraBlock = base.Subject as MultiCameraBlock;
    }

    protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
    {
        // Debug mode counts as run mode, the same as Run.
        _viewModel.RunMode = args.Mode == DevEnvMode.Run || args.Mode == DevEnvMode.Debug;
    }

    protected override bool GetHasContentChanged()
    {
        // The document counts as changed when either the image properties or the base content
        // differ.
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
        // After this method, _viewModel is null, so members that use it without a null check, such
        // as IsRunModeAllowed and the mouse handlers, must not be called.
        DeleteHosts(true);
        DataContext = null;

        DependencyPropertyDescriptor dependencyPropertyDescriptor = DependencyPropertyDescriptor.FromProperty(ItemsControl.ItemsSourceProperty, typeof(ItemsControl));
        if (dependencyPropertyDescriptor != null)
        {
            dependencyPropertyDescriptor.RemoveValueChanged(_itemsControl, UpdateDisplayHostCollectionAndSelectedItem);
        }

        _viewModel.OnClose();
        _viewModel = null;
        base.OnClose();
    }

    protected override void OnCurrentDocumentChanged(bool isCurrent)
    {
        // The view model is told about lost focus before its displays are deactivated; the null
        // checks cover calls made after close.
        if (!isCurrent)
        {
            _viewModel?.OnLostFocus();
        }

        _viewModel?.SetDisplaysActive(isCurrent);
    }

    private MultiCameraBlock MultiCameraBlock
    {
        get
        {
            return _viewModel?.MultiCameraBlock;
        }
        set
        {
            if (_viewModel != null)
            {
                _viewModel.MultiCameraBlock = value;
            }
        }
    }

    public bool IsRunModeAllowed => _viewModel.IsRunModeAllowed;

    private void Label_MouseDown(object sender, MouseButtonEventArgs e)
    {
        if (sender is not Label label)
        {
            return;
        }

        // The label's Content must be a string, or the cast throws.
        _viewModel.OnLabelMouseDown((string)label.Content);
    }

    private void StackPanel_MouseDown(object sender, MouseButtonEventArgs e)
    {
        if (sender is not ToolBarTray toolBarTray)
        {
            return;
        }

        if (toolBarTray.DataContext is not DeviceItem deviceItem)
        {
            return;
        }

        // Routes the same notification as a label click, using the Name of the DeviceItem bound to
        // the tray.
        _viewModel.OnLabelMouseDown(deviceItem.Name);
    }

    private void OnViewModelDisplayKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        // Forwards a WinForms key press from a display into WPF handling, with this editor as the
        // target.
        DesignerWpfDisplayInterop.PlumbKeyDownEvent(e, this);
    }


    /// <summary>Gets the task that owns the editor.</summary>
    /// <returns>The <see cref="T:Cognex.Designer.Sequences.Internal.Task" />.</returns>
    public Cognex.Designer.Sequences.Internal.Task Task
    {
        get
        {
            // Returns null when the subject is not a MultiCameraBlock or its parent is not a Task.
            var multiCameraBlock = base.Subject as MultiCameraBlock;
            return multiCameraBlock?.Parent as Cognex.Designer.Sequences.Internal.Task;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the playback controls are used.
    /// </summary>
    /// <returns>Always <c>true</c>.</returns>
    public bool CanPlayback => true;

    /// <summary>Raised when the availability of the playback controls changes.</summary>
    public event EventHandler CanPlaybackChanged;
}

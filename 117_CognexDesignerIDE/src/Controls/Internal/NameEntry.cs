/*
 * A user control that keeps its ComponentName dependency property and a NameEntryViewModel's
 * ShortName in step in both directions. Setting ComponentName pushes the value into the view model
 * through NameChanged, and a ShortName change raised by the view model is copied back into
 * ComponentName through ViewModel_PropertyChanged. Each direction first checks whether the two
 * values already match, so the handlers do not keep rewriting each other. Outside design mode the
 * constructor creates a view model and makes it the DataContext. Focus that lands on the control
 * itself is passed on to TxtName, whose text is selected when the control loads.
 */
namespace Cognex.Designer.IDE.Controls.Internal;

using Cognex.Designer.UI.Utils;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

public partial class NameEntry : UserControl
{
    #region Dependency Properties

    public static readonly DependencyProperty ComponentNameProperty =
        DependencyProperty.Register("ComponentName", typeof(string), typeof(NameEntry),
            new FrameworkPropertyMetadata("", new PropertyChangedCallback(NameChanged)));

    public string ComponentName
    {
        get { return (string)GetValue(ComponentNameProperty); }
        set { SetValue(ComponentNameProperty, value); }
    }
    #endregion

    private NameEntryViewModel viewModel;

    public NameEntryViewModel ViewModel
    {
        get
        {
            return viewModel;
        }
        set
        {
            // Assigning the same instance again does nothing; otherwise the old view model is
            // unsubscribed before the new one is hooked up, so only the current view model can
            // update ComponentName.
            if (Equals(viewModel, value))
            {
                return;
            }

            if (viewModel != null)
            {
                viewModel.PropertyChanged -= new PropertyChangedEventHandler(ViewModel_PropertyChanged);
            }

            viewModel = value;
            if (viewModel != null)
            {
                viewModel.PropertyChanged += new PropertyChangedEventHandler(ViewModel_PropertyChanged);
            }

            DataContext = viewModel;
        }
    }

    public NameEntry()
    {
        InitializeComponent();

        if (!DesignerProperties.GetIsInDesignMode(this))
        {
            ViewModel = new NameEntryViewModel();
        }

        Focusable = true;
        Loaded += NameEntryLoaded;
        GotFocus += OnNameEntryGotFocus;
    }

    void OnNameEntryGotFocus(object sender, RoutedEventArgs e)
    {
        // GotFocus also bubbles up from children, so when a child such as TxtName already holds
        // keyboard focus the event is left alone, and focus is redirected only when the control
        // itself received it.
        if (!IsFocused && IsKeyboardFocusWithin) return;

        TxtName.Focus();
        e.Handled = true;
    }

    private void NameEntryLoaded(object sender, RoutedEventArgs e)
    {
        TxtName.SelectAll();
    }

    private static void NameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (!(d is NameEntry nameEntry)) return;

        var newName = e.NewValue as string;
        // Skipping an equal name avoids writing back the value that ViewModel_PropertyChanged has
        // just copied from the view model.
        if (nameEntry.ViewModel == null || string.Equals(nameEntry.ViewModel.ShortName, newName)) return;

        // ViewModel is null in design mode, so the name is only stored when a view model exists.
        nameEntry.ViewModel.ShortName = newName;
    }

    private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Only ShortName changes are mirrored into ComponentName, and changes to any other
        // view-model property are ignored.
        if (!e.PropertyName.Equals(nameof(NameEntryViewModel.ShortName)))
        {
            return;
        }

        // The comparison uses StringUtil.AreVBEqual rather than ordinary string equality, so a
        // ShortName it treats as equal leaves ComponentName unchanged.
        if (Cognex.Designer.Utils.StringUtil.AreVBEqual(ComponentName, ViewModel.ShortName))
        {
            return;
        }

        ComponentName = ViewModel.ShortName;
    }
}

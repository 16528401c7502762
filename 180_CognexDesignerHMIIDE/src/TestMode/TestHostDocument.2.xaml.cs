using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.ComponentModel;

using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;

using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal.Runtime;

namespace Cognex.Designer.HMI.IDE.TestMode
{
  /// <summary>
  /// HMI runtime tab on run mode development environment
  /// </summary>
  public partial class TestHostDocument : DocumentEditor
  {
    /// <summary>
    /// HMI run mode host
    /// </summary>
    public Controls.Internal.TestHostControl TestHost
    {
      get => mTestHost;
      set
      {
        // Assigning the same host again must not add the Closing handler twice or raise a change
        // notification.
        if (mTestHost == value)
        {
          return;
        }
        // Detach from the previous host before swapping, so a replaced host closing later cannot
        // close this tab.
        if (mTestHost != null)
        {
          mTestHost.Closing -= HostTestHost_OnClosing;
        }
        mTestHost = value;
        if (mTestHost != null)
        {
          mTestHost.Closing += HostTestHost_OnClosing;
        }
        RaisePropertyChanged(nameof(TestHost));
      }
    }

    /// <summary>
    /// Stop run mode
    /// </summary>
    public void StopTest()
    {
      TestHost.StopTest();
      // Keys are listened for globally, so the F11 handler stays attached until the test is
      // stopped here.
      UIService.KeyboardListener.KeyDown -= HostTestHost_OnKeyDown;
    }

    /// <summary>
    /// Change notification handler: mode changes are ignored
    /// </summary>
    protected override void OnDevEnvModeChanged(object sender, Editor.Modes.DevEnvModeChangedEventArgs args)
    {
    }

    /// <summary>
    /// Toggle presentation mode on F11
    /// </summary>
    private void HostTestHost_OnKeyDown(object sender, RawKeyEventArgs e)
    {
      if (e.Key == Key.F11)
      {
        // The key event may arrive off the UI thread, so the layout change is queued on the
        // dispatcher.
        Dispatcher.BeginInvoke(new Action(() =>
        {
          try
          {
            FloatTestHost(); // Call Float() on TestHost within a try-catch block
          }
          catch (Exception)
          {
            // Non cricital Safety net - If this fails for whatever reason (e.g. user manually undocking the runtime)
            // the Presentation Mode is not activacted, but it is a nice to have anyway and might fix the issue. 
          }
        }));
      }
    }

    /// <summary>
    /// Search the visual tree upwards for the first parent of the given type
    /// </summary>
    private T SearchParentOfType<T>(DependencyObject obj) where T : DependencyObject
    {
      DependencyObject parent = VisualTreeHelper.GetParent(obj);
      if (parent == null)
      {
        return null;
      }

      if (parent is T)
      {
        return (T)parent;
      }

      // Recursion ends at the visual root, where GetParent returns null.
      return SearchParentOfType<T>(parent);
    }

    /// <summary>
    /// When the HMI environment gets closed
    /// </summary>
    private void HostTestHost_OnClosing(object sender, CancelEventArgs e)
    {
      // HMI runtime needs to be stopped
      DocumentManager.CloseDocument(this);
    }

    /// <summary>
    /// Toggle the test host window between presentation mode (fullscreen floating window) and docked
    /// </summary>
    private void FloatTestHost()
    {
      // The tab's layout model is reached through the LayoutDocumentControl that hosts this editor
      // in the visual tree; without one there is nothing to float.
      var layoutDocumentControl = SearchParentOfType<LayoutDocumentControl>(this);

      if (layoutDocumentControl == null)
      {
        return;
      }

      // Floating covers the primary screen from its top-left corner; any other state, including a
      // tab that cannot float, docks back when still in a layout.
      if (!layoutDocumentControl.Model.IsFloating && layoutDocumentControl.Model.CanFloat)
      {
        layoutDocumentControl.Model.FloatingWidth = SystemParameters.PrimaryScreenWidth;
        layoutDocumentControl.Model.FloatingHeight = SystemParameters.PrimaryScreenHeight;
        layoutDocumentControl.Model.FloatingLeft = 0;
        layoutDocumentControl.Model.FloatingTop = 0;
        layoutDocumentControl.Model.Float();
      }
      else if (layoutDocumentControl.Model.Root != null)
      {
        layoutDocumentControl.Model.DockAsDocument();
      }

      // After floating or docking, the host's screen position has changed, so the HMI coordinates
      // are refreshed.
      TestHost.UpdateHmiCoordinates(false);
    }
  }
}

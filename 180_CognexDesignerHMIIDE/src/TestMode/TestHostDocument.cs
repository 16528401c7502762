namespace Cognex.Designer.HMI.IDE.TestMode;

using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal.Runtime;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using Xceed.Wpf.AvalonDock.Controls;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Cognex.Designer.Editor.Modes;

/// <summary>
/// Interaction logic for TestHostDocument.xaml
/// </summary>
public partial class TestHostDocument : DocumentEditor, System.Windows.Markup.IComponentConnector
{
    /// <summary>
    /// Gets or sets the test host control.
    /// </summary>
    /// <value>The test host control.</value>
    public TestHostControl TestHost
    {
        get => this.testHost;
        set
        {
            if (this.testHost == value)
            {
                return;
            }

            if (this.testHost != null)
            {
                testHost.Closing -= TestHostWindow_Closing;
            }

            this.testHost = value;
            if (testHost != null)
            {
                testHost.Closing += TestHostWindow_Closing;
            }

            this.RaisePropertyChanged(nameof(TestHost));
        }
    }

    /// <summary>
    /// Stops the test.
    /// </summary>
    public void StopTest()
    {
        this.TestHost.StopTest();
        // Remove key event handler
        UIService.KeyboardListener.KeyDown -= this.OnKeyDown;
    }

    /// <summary>
    /// Called when the development environment mode changes.
    /// </summary>
    protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
    {
    }

    /// Finds the next control of a particular type on the visual tree.
    private T FindNextInTree<T>(DependencyObject element)
        where T : DependencyObject
    {
        // Then go up in the tree
        var p = VisualTreeHelper.GetParent(element);
        if (p == null)
        {
            return null;
        }

        if (p is T)
        {
            return (T)p;
        }

        return FindNextInTree<T>(p);
    }

    /// Sets the window to the desired position and size.
    private void MinimizeWindowSize()
    {
        LayoutDocumentControl x = this.FindNextInTree<LayoutDocumentControl>(this);
        if (x == null)
        {
            return;
        }

        // Make sure the document occupies the visible part of the screen.
        if (!x.Model.IsFloating && x.Model.CanFloat)
        {
            x.Model.FloatingWidth = System.Windows.SystemParameters.PrimaryScreenWidth;
            x.Model.FloatingHeight = System.Windows.SystemParameters.PrimaryScreenHeight;
            x.Model.FloatingLeft = 0;
            x.Model.FloatingTop = 0;
            x.Model.Float();
        }
        else if (x.Model.Root != null)
        {
            x.Model.DockAsDocument();
        }

        // Tell the control to adapt to the new size.
        this.TestHost.UpdateHmiCoordinates(false);
    }

    /// <summary>
    /// Called when a key is pressed.
    /// </summary>
    private void OnKeyDown(object sender, RawKeyEventArgs e)
    {
        if (e.Key == Key.F11)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    this.MinimizeWindowSize();
                }
                catch (Exception exc)
                {
                    this.logger.DebugException("Exception in HMI code", exc);
                }
            }));
        }
    }

    /// <summary>
    /// Tests the host window closing.
    /// </summary>
    private void TestHostWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
        this.documentManager.CloseDocument(this);
    }

    /// <summary>
    /// Initializes the component.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void InitializeComponent()
    {

        if (_contentLoaded)
        {
            return;
        }
        _contentLoaded = true;
        System.Uri resourceLocater = new System.Uri("Designer/Editor/TestMode/TestHostDocument.xaml", System.UriKind.Relative);

        System.Windows.Application.LoadComponent(this, resourceLocater);
    }

    #pragma warning disable 1591

    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
    {
        _contentLoaded = true;
    }
    #pragma warning restore 1591
}

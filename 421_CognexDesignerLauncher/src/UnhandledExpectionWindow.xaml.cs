/*
 * Bindable WPF window showing an exception, a message and a developer-mode flag, raising
 * PropertyChanged on each set. Its Visibility properties are computed on read, so the setters also
 * notify those derived names. Its buttons open a modal details dialog or close the window with a
 * false dialog result.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Launcher
{
  /// <summary>
  /// Interaction logic for UnhandledExpectionWindow.xaml
  /// </summary>
  public partial class UnhandledExpectionWindow : Window, INotifyPropertyChanged
  {
    private Exception _exception;
    private string _message;
    private bool _isInDevMode;

    public event PropertyChangedEventHandler PropertyChanged;

    public UnhandledExpectionWindow()
    {
      InitializeComponent();
    }

    public string Message
    {
      get
      {
        return _message;
      }
      set
      {
        _message = value;
        OnPropertyChanged("Message");
      }
    }

    public Visibility HasException
    {
      get
      {
        // Collapsed, not Hidden, so bound elements take no layout space when there is no
        // exception.
        return (this.Exception != null) ? Visibility.Visible : Visibility.Collapsed;
      }
    }

    public Exception Exception
    {
      get
      {
        return _exception;
      }
      set
      {
        _exception = value;
        OnPropertyChanged("Exception");
        // HasException has no field of its own, so it needs this notice for its bindings to
        // refresh.
        OnPropertyChanged("HasException");
      }
    }

    public Visibility CanSave
    {
      get
      {
        return (this.IsInDevMode) ? Visibility.Visible : Visibility.Collapsed;
      }
    }

    public bool IsInDevMode
    {
      get
      {
        return _isInDevMode;
      }
      set
      {
        _isInDevMode = value;
        OnPropertyChanged("CanSave");
        OnPropertyChanged("HasException");
      }
    }

    protected virtual void OnPropertyChanged(string propertyName)
    {
      // The local copy stops a concurrent unsubscribe from nulling the delegate between the check
      // and the call.
      PropertyChangedEventHandler handler = this.PropertyChanged;
      if (handler == null)
      {
        return;
      }
      handler(this, new PropertyChangedEventArgs(propertyName));
    }

    private void btnViewDetails_Click(object sender, RoutedEventArgs e)
    {
      ExceptionMessageBox mbox = new ExceptionMessageBox(this.Exception, this.Message);
      mbox.ShowDialog();
    }

    private void btnExit_Click(object sender, RoutedEventArgs e)
    {
      // This is valid only when the window was shown with ShowDialog; otherwise WPF throws
      // InvalidOperationException.
      base.DialogResult = false;
      base.Close();
    }
  }
}

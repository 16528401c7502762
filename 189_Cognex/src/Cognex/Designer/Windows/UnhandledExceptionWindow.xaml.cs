/*
 * Shows an unhandled error as a WPF window: it holds a message and an exception and raises
 * PropertyChanged when they change, so data bindings can refresh. HasException turns the
 * exception's presence into a Visibility, and the two button handlers open a detail dialog or
 * close the window.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Windows
{
  /// <summary>
  /// Interaction logic for UnhandledExceptionWindow.xaml
  /// </summary>
  public partial class UnhandledExceptionWindow : Window, System.ComponentModel.INotifyPropertyChanged
  {
    public UnhandledExceptionWindow()
    {
      InitializeComponent();
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    private string _message;

    public string Message
    {
      get
      {
        return _message;
      }
      set
      {
        _message = value;
        OnPropertyChanged( "Message" );
      }
    }

    [SuppressMessage( "Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations" )]
    public Visibility HasException
    {
      get
      {
        // Collapsed rather than Hidden, so exception-only elements take no layout space when no
        // exception is set.
        if( Exception == null )
          return Visibility.Collapsed;
        else
          return Visibility.Visible;
      }
    }

    private Exception m_ex;

    [SuppressMessage( "Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations" )]
    public Exception Exception
    {
      get
      {
        return m_ex;
      }
      set
      {
        m_ex = value;
        OnPropertyChanged( "Message" );
        // HasException is derived from Exception and has no setter, so its change notice must be
        // raised here or its visibility never updates.
        OnPropertyChanged( "HasException" );
      }
    }

    protected virtual void OnPropertyChanged( string propertyName )
    {
      // With no subscribers the event is null, and invoking it would throw.
      if( this.PropertyChanged != null )
      {
        this.PropertyChanged( this, new System.ComponentModel.PropertyChangedEventArgs( propertyName ) );
      }
    }

    private void btnViewDetails_Click( object sender, RoutedEventArgs e )
    {
      // Exception and Message may still be null if never set; ShowDialog blocks until the detail
      // box is closed.
      var msgbox = new ExceptionMessageBox( this.Exception, this.Message );
      msgbox.ShowDialog();
    }

    private void btnExit_Click( object sender, RoutedEventArgs e )
    {
      this.Close();
    }
  }
}

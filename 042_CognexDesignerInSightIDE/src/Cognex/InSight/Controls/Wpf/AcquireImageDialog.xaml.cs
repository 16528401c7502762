/*
 * Code-behind for the acquire-image dialog. A command opens a centred feature-access dialog built
 * from the acquisition event source and the remote connection. Each button in the OK/Cancel panel
 * gets a preview mouse-down hook. If operations are still pending, the hook waits up to 600 ms and
 * then runs the button's command itself. Property-sheet drag-and-drop keeps the spreadsheet
 * visible until shortly after the drop, then refreshes results.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.InSight.IDE;
using Cognex.Designer.InSight.IDE.ViewModels.Acquisition;
using Cognex.Designer.IDE;
using Cognex.Designer.Remote;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.Operations;
using Cognex.Extensions;
using Cognex.InSight.Controls.ViewModels;
using Cognex.InSight.Controls.Wpf.SharedControls;
using Cognex.ServiceLocator;

namespace Cognex.InSight.Controls.Wpf
{
  /// <summary>
  ///   Interaction logic for AcquireImageDialog.xaml
  /// </summary>
  public partial class AcquireImageDialog
  {
    #region Public Properties and Events

    public ICommand OpenFeaturesWindowCommand => mOpenFeaturesWindowCommand;

    #endregion

    private readonly IRemoteConnection mConnection;
    private readonly IAcqSystemService mAcqSystemService;
    private readonly AcquireImagePropertySheetViewModel mViewModel;

    public IOperationProgressManager OperationProgressManager;
    /// <summary>
    /// How long a pending-button click waits for outstanding operations before it gives up on
    /// running the command.
    /// </summary>
    private static readonly TimeSpan mAcquisitionCompleteMaxTimeToEndLoading = TimeSpan.FromMilliseconds(600);

    private readonly ICommand mOpenFeaturesWindowCommand;

    private void open_features_command( object parameter )
    {
      var _dialog = new FeatureAccessDialog(
        new FeatureAccessViewModel(
          this.mAcqSystemService.EventSource,
          this.mConnection ) );

      WindowManager.ShowCenteredDialog( _dialog );
    }

    private void okayCancelPanel_Loaded( object sender, RoutedEventArgs e )
    {
      foreach( var _btn in OkayCancelPanel.FindChildrenPreorder<Button>() )
      {
        // handledEventsToo is true so the hook still fires when the button itself has already
        // marked the mouse-down as handled.
        _btn.AddHandler( PreviewMouseDownEvent,
                         new MouseButtonEventHandler( button_PreviewMouseDown ),
                         handledEventsToo: true );
      }
    }

    private async void button_PreviewMouseDown( object sender, MouseButtonEventArgs e )
    {
      var _button = (Button)sender;

      // Yielding moves the rest of the handler past the current mouse event, so the
      // pending-operation check happens after that event is processed.
      await Task.Yield();

      // With nothing pending, the button's normal click handling is left to run its command.
      if( this.OperationProgressManager.HasNoOperationsPending )
      {
        return;
      }

      // Let any lingering asynchronous commands finish before the
      // button's command is executed.
      await this.OperationProgressManager.WaitForOperationToComplete( mAcquisitionCompleteMaxTimeToEndLoading );

      // The command is run here only if the wait drained all operations, the button is still
      // enabled, the view model has not completed and the command is a RoutedCommand.
      if( !this.OperationProgressManager.HasNoOperationsPending
          || !_button.IsEnabled
          || this.mViewModel.HasCompleted
          || !( _button.Command is RoutedCommand ) )
      {
        return;
      }

      var _command = _button.Command;
      if( _command != null )
      {
        _command.SafeExecute( null );
      }
    }

    private void propertySheet_DragDropStarting( object sender, EventArgs e )
    {
      this.mViewModel.ForceSpreadsheetVisible( true );
    }

    private async void propertySheet_DragDropCompleted( object sender, EventArgs e )
    {
      // The spreadsheet stays forced visible for 500 ms after the drop, then is hidden before
      // results are refreshed.
      await Task.Delay( 500 );
      this.mViewModel.ForceSpreadsheetVisible( false );
      await this.mViewModel.StandardPropertySheetViewModel.RefreshResults();
    }

    private void StackPanel_Click( object sender, RoutedEventArgs e )
    {
      PropertySheetControl.SelectAssociatedTreeViewItem( sender as DependencyObject );
    }
  }
}

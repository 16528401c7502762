/*
 * Sets up the WPF side of the view-model-to-view plumbing. The constructor builds a modal-window
 * receiver and gives it a view factory that looks up views in this assembly. It wraps that
 * receiver in a message-box receiver and registers both with the default broadcaster. Start binds
 * a main window to the modal receiver and returns a task that finishes when that window closes.
 * InitializeAndShowWindowFor creates the window for a view model, initializes the view model
 * before showing the window, then waits for the window to close. Dispose removes the receivers
 * from the broadcaster, so it pairs with construction.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using Cognex.Mvvm;
using Cognex.Launcher.Controls.ViewModels;
using Cognex.Launcher.Controls.Wpf.Common;

namespace Cognex.Launcher.Controls.Wpf
{
    public class MvvmViewBoostrapper : IDisposable
    {
        //--------------------------------------------------------------------
        #region States & Members
        //--------------------------------------------------------------------
        private ModalWindowViewModelReceiver modalWindowViewModelReceiver;
        private MessageBoxViewModelReceiver mMessageBoxViewModelReceiver;
        private UnsupportedViewModelReceiver mUnsupportedViewModelReceiver;
        #endregion
        //--------------------------------------------------------------------
        #region Public Functions
        //--------------------------------------------------------------------
        public MvvmViewBoostrapper()
        {
            modalWindowViewModelReceiver = new ModalWindowViewModelReceiver();

            // The lookup is built from the assembly that holds this class, so it resolves views
            // declared alongside this bootstrapper.
            var viewFactory = new Cognex.Mvvm.Wpf.Views.ViewModelToViewLookup( typeof( MvvmViewBoostrapper ).Assembly );
            
            modalWindowViewModelReceiver.ViewFactories.Add( viewFactory );

            // The message-box receiver takes the modal receiver, so it has to be created after
            // that receiver exists.
            mMessageBoxViewModelReceiver = new MessageBoxViewModelReceiver( modalWindowViewModelReceiver );

            // These registrations on the shared default broadcaster stay in place until Dispose
            // removes the same instances.
            ViewModelBroadcaster.Default.Add( modalWindowViewModelReceiver );
            ViewModelBroadcaster.Default.Add( mMessageBoxViewModelReceiver );
        }

        /// <summary>
        /// Casts the modal receiver's factory collection to CompositeViewFactory;
        /// InitializeAndShowWindowFor creates its windows through this property.
        /// </summary>
        public CompositeViewFactory ViewFactory => (CompositeViewFactory) modalWindowViewModelReceiver.ViewFactories;

        public Task Start( Window window, bool showWindow = true )
        {
            var tcs = new TaskCompletionSource< bool >();

            modalWindowViewModelReceiver.SetMainWindow( window );
            
            // TrySetResult is used so that a second Closed notification does not throw; the
            // returned task completes only when the window closes.
            window.Closed += ( sender, args ) => tcs.TrySetResult( true );
            
            if( showWindow )
                window.Show();
            
            return tcs.Task;
        }
                    
        public async Task InitializeAndShowWindowFor( CompletableViewModel viewModel )
        {
            var window = (Window) ViewFactory.CreateFor( viewModel );

            if( window == null )
                throw new ApplicationException( string.Format( StringsControlsViewModel.ErrorFailedToFindView, viewModel.GetType() ) );
            
            // Passing false registers the window and hooks Closed without showing it, so the
            // window stays hidden until Initialize has finished.
            var startTask = Start( window, false );

            await viewModel.Initialize();
                        
            window.Show();
            
            // Completes only once the window has closed, not when it is shown.
            await startTask;
        }
        #endregion
        //--------------------------------------------------------------------
        #region IDisposable Impementation
        //--------------------------------------------------------------------
        public void Dispose()
        {
            ViewModelBroadcaster.Default.Remove( modalWindowViewModelReceiver );

            // Remove message box from modal broadcast
            ViewModelBroadcaster.Default.Remove( mMessageBoxViewModelReceiver );

            ViewModelBroadcaster.Default.Remove( mUnsupportedViewModelReceiver );

             // Dropping the references leaves the instance unusable after disposal.
             modalWindowViewModelReceiver = null;
            mMessageBoxViewModelReceiver = null;
            mUnsupportedViewModelReceiver = null;
            
        }
        #endregion
        //--------------------------------------------------------------------
        #region Private Class
        private class UnsupportedViewModelReceiver : IViewModelReceiver
        {
            public bool Receive( BaseViewModel sender, BaseViewModel msg )
            {
                MessageBox.Show( StringsControlsViewModel .NotSupportedViewModel + msg + StringsViewModel.Resource_String_0 );
                
                return false;
            }
        }
        #endregion

    }
}

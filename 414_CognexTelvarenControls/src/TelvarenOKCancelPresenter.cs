using System;
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.Controls
{
   /// <summary>
   /// This is an easy way to wire up a behavior to standard OK and Cancel buttons 
   /// on a TelvarenScreen.
   /// </summary>
   public class TelvarenOKCancelPresenter   
   {
      #region Construction and Destruction

      //------------------------------------------------------------------------
      /// <summary>
      /// Constructor using exclusively TelvarenButtons, with character sensing.
      /// </summary>
      /// <param name="control">TelvarenScreen to use for the dialog.</param>
      /// <param name="okBtn">OK button who's Click triggers action.</param>
      /// <param name="cancelBtn">Cancel button who's Click triggers action.</param>
      /// <exception cref="ArgumentNullException">
      /// thrown for a null control or okBtn.
      /// </exception>
      public TelvarenOKCancelPresenter( TelvarenScreen control, TelvarenButton okBtn,
         TelvarenButton cancelBtn )
      {
         // A null cancel button is allowed; only Esc and Ctrl+C do nothing in that case.
         if ( control == null || okBtn == null )
         {
            throw new ArgumentNullException();
         }

         _screen = control;
         // Enter and Esc act only if the screen receives KeyPress from its focused children.
         _screen.KeyPress += OnKeyPress;

         _okBtn = okBtn;
         _okBtn.Click += OnOK;

         _cancelBtn = cancelBtn;
         if ( null != _cancelBtn )
         {
            cancelBtn.Click += OnCancel;
         }

      }

      //------------------------------------------------------------------------
      /// <summary>
      /// Constructor using exclusively TelvarenButtons, with character sensing.
      /// </summary>
      /// <param name="control">TelvarenScreen to use for the dialog.</param>
      /// <param name="okBtn">OK button who's Click triggers action.</param>
      /// <param name="cancelBtn">Cancel button who's Click triggers action.</param>
      /// <param name="enableMoveButtons">If true, buttons are moved into the title bar when the screen area is suitably small.</param>
      /// <exception cref="ArgumentNullException">
      /// thrown for a null control or okBtn.
      /// </exception>
      public TelvarenOKCancelPresenter( TelvarenScreen control, TelvarenButton okBtn,
         TelvarenButton cancelBtn, bool enableMoveButtons )
         : this( control, okBtn, cancelBtn )
      {
         if ( enableMoveButtons )
            EnableMoveButtons();
      }

      //------------------------------------------------------------------------
      /// <summary>
      /// Constructor using exclusively TelvarenButtons, with character sensing.
      /// </summary>
      /// <param name="control">TelvarenScreen to use for the dialog.</param>
      /// <param name="okBtn">OK button who's Click triggers action.</param>
      /// <param name="cancelBtn">Cancel button who's Click triggers action.</param>
      /// <param name="ok">Method taking 2 object args to execute on OK. Parameter ok is allowed to be null.</param>
      /// <param name="cancel">Method taking 2 object args to execute on Cancel. Parameter cancel is allowed to be null.</param>
      /// <exception cref="ArgumentNullException">
      /// thrown for a null control or okBtn.
      /// </exception>
      public TelvarenOKCancelPresenter( TelvarenScreen control, TelvarenButton okBtn,
         TelvarenButton cancelBtn, CancelEventHandler ok, EventHandler cancel )
      {
         if ( control == null || okBtn == null )
         {
            throw new ArgumentNullException();
         }

         _screen = control;
         _screen.KeyPress += OnKeyPress;

         _okBtn = okBtn;
         _okBtn.Click += OnOK;

         _cancelBtn = cancelBtn;
         if ( null != _cancelBtn )
         {
            cancelBtn.Click += OnCancel;
         }

         _okMethod = ok;
         _cancelMethod = cancel;
      }

      //------------------------------------------------------------------------
      /// <summary>
      /// Constructor using exclusively TelvarenButtons, with character sensing.
      /// </summary>
      /// <param name="control">TelvarenScreen to use for the dialog.</param>
      /// <param name="okBtn">OK button who's Click triggers action.</param>
      /// <param name="cancelBtn">Cancel button who's Click triggers action.</param>
      /// <param name="ok">Method taking 2 object args to execute on OK. Parameter ok is allowed to be null.</param>
      /// <param name="cancel">Method taking 2 object args to execute on Cancel. Parameter cancel is allowed to be null.</param>
      /// <param name="enableMoveButtons">If true, buttons are moved into the title bar when the screen area is suitably small.</param>
      /// <exception cref="ArgumentNullException">
      /// thrown for a null control or okBtn.
      /// </exception>
      public TelvarenOKCancelPresenter( TelvarenScreen control, TelvarenButton okBtn,
         TelvarenButton cancelBtn, CancelEventHandler ok, EventHandler cancel,
         bool enableMoveButtons )
         : this( control, okBtn, cancelBtn, ok, cancel )
      {
         if ( enableMoveButtons )
            EnableMoveButtons();
      }

      //------------------------------------------------------------------------
      /// <summary>
      /// Constructor using exclusively TelvarenButtons, with character sensing.
      /// </summary>
      /// <param name="control">TelvarenScreen to use for the dialog.</param>
      /// <param name="okBtn">OK button who's Click triggers action.</param>
      /// <param name="cancelBtn">Cancel button who's Click triggers action.</param>
      /// <param name="ok">Command to execute on OK.</param>
      /// <param name="cancel">Command to execute on Cancel. Parameter cancel is allowed to be null when there is no cancel button.</param>
      /// <exception cref="ArgumentNullException">
      /// thrown for a null control or okBtn, or a null cancel command with a cancel button.
      /// </exception>
      public TelvarenOKCancelPresenter( TelvarenScreen control, TelvarenButton okBtn,
         TelvarenButton cancelBtn, ITelvarenCommand ok, ITelvarenCommand cancel )
      {
         if ( control == null || okBtn == null ||
            ( cancelBtn != null && cancel == null ) )
         {
            throw new ArgumentNullException();
         }

         _okCmd = ok;
         _cancelCmd = cancel;

         _screen = control;
         _screen.KeyPress += OnKeyPress;

         _okBtn = okBtn;
         _okBtn.Click += OnOK;

         // The OK command is not checked for null, so a null ok throws NullReferenceException
         // rather than ArgumentNullException.
         _okBtn.Enabled = _okCmd.CanExecute( null );
         _okCmd.CanExecuteChanged += OnOKCanExecuteChanged;

         _cancelBtn = cancelBtn;
         if ( null != _cancelBtn )
         {
            _cancelBtn.Click += OnCancel;
            _cancelBtn.Enabled = _cancelCmd.CanExecute( null );
            _cancelCmd.CanExecuteChanged += OnCancelCanExecuteChanged;
         }
      }
      #endregion

      #region Private Methods

      /// <summary>
      /// Moves the cancel and ok buttons into the title bar when the client area is too small.
      /// </summary>
      void EnableMoveButtons()
      {
         _screen.Resize += new EventHandler( screen_Resize );
      }

      void screen_Resize( object sender, EventArgs e )
      {
         // Ignores the zero-size resize seen while the screen is minimised or not yet laid out.
         if ( 0 == _screen.Width || 0 == _screen.Height )
            return;


         // Below 480 pixels high, the buttons become 50x50 icons at the top-right corner, Cancel
         // rightmost and OK just to its left.
         if ( _screen.Height < 480 )
         {
            _okBtn.Text = "";
            _okBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            if ( null != _cancelBtn )
            {
               _cancelBtn.Text = "";
               _cancelBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
               _cancelBtn.Bounds = new System.Drawing.Rectangle( _screen.Width - 50, 0, 50, 50 );
               _cancelBtn.BringToFront();
               _okBtn.Bounds = new System.Drawing.Rectangle( _screen.Width - 100, 0, 50, 50 );
            }
            else
            {
               _okBtn.Bounds = new System.Drawing.Rectangle( _screen.Width - 50, 0, 50, 50 );
            }
            _okBtn.BringToFront();

            // The move is made once; the buttons stay in the corner even if the screen later
            // grows.
            _screen.Resize -= screen_Resize;
         }
      }

      //--------------------------------------------------------------------
      /// <summary>
      /// Cancel action.
      /// </summary>
      void OnCancel( object sender, EventArgs e )
      {
         if ( _cancelMethod != null )
         {
            // The cancel callback runs before the command, and the dialog then always closes.
            _cancelMethod( sender, e );
         }
         if ( null != _cancelCmd )
         {
            _cancelCmd.Execute( null );
         }

         _screen.Close( TelvarenDialogResult.Cancel );
      }

      //--------------------------------------------------------------------
      /// <summary>
      /// OK action.
      /// </summary>
      void OnOK( object sender, EventArgs e )
      {
         bool cancel = false;

         if ( _okMethod != null )
         {
            CancelEventArgs args2 = new CancelEventArgs( false );
            // The callback may set Cancel to keep the dialog open.
            _okMethod( sender, args2 );

            cancel = args2.Cancel;
         }

         // The OK command runs even when the callback cancelled the close.
         if ( null != _okCmd )
         {
            _okCmd.Execute( null );
         }

         if ( !cancel )
         {
            _screen.Close( TelvarenDialogResult.Ok );
         }
      }

      //--------------------------------------------------------------------
      /// <summary>
      /// KeyPress handler for the TelvarenScreen. Check for CR, LF for OK,
      /// ESC, ^C for cancel.
      /// </summary>
      void OnKeyPress( object sender, KeyPressEventArgs e )
      {
         const char CR = '\r';
         const char LF = '\n';
         const char Esc = (char)27;
         const char Ctrl_C = (char)3;

         // Enter may arrive as CR or LF; both go through the same enabled check a click would
         // need.
         if ( ( e.KeyChar == CR ) || ( e.KeyChar == LF ) )
         {
            // Don't pass the event to the control, we've handled it.
            e.Handled = true;
            if ( null != _okBtn )
            {
               if ( _okBtn.Enabled )
               {
                  OnOK( sender, EventArgs.Empty );
               }
            }
         }
         else if ( ( e.KeyChar == Esc ) || ( e.KeyChar == Ctrl_C ) )
         {
            // Don't pass the event to the control, we've handled it.
            e.Handled = true;

            // If the cancel button exists and is enabled..
            if ( null != _cancelBtn )
            {
               if ( _cancelBtn.Enabled )
               {
                  OnCancel( sender, EventArgs.Empty );
               }
            }
         }

      }

      /// <summary>
      /// If the ok command can execute, enable the OK button, otherwise disable the OK button.
      /// </summary>
      void OnOKCanExecuteChanged( object sender, EventArgs e )
      {
         _okBtn.Enabled = _okCmd.CanExecute( null );
      }

      /// <summary>
      /// If the cancel command can execute, enable the Cancel button, otherwise disable the Cancel button.
      /// </summary>
      void OnCancelCanExecuteChanged( object sender, EventArgs e )
      {
         // Only hooked when a cancel button exists, so _cancelBtn is not null here.
         _cancelBtn.Enabled = _cancelCmd.CanExecute( null );
      }
      #endregion
      
      #region Private Members
      readonly TelvarenScreen _screen;

      readonly CancelEventHandler _okMethod;
      readonly EventHandler _cancelMethod;

      readonly ITelvarenCommand _okCmd, _cancelCmd;

      readonly TelvarenButton _okBtn;
      readonly TelvarenButton _cancelBtn;
      #endregion
   }
}

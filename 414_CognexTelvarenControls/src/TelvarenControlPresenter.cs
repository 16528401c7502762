using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.Controls
{
   /// <summary>
   /// This is the base class for several of the TelvarenControl related Presenter classes
   /// that are used within the MVP framework. A TelvarenControlPresenter ties a Command to a
   /// Control and handles the command/control interaction. The read-only Value property 
   /// is implemented by derived classes where supported.
   /// </summary>
   public class TelvarenControlPresenter
   {
      #region Construction and Destruction

      //----------------------------------------------------------------
      /// <summary>
      /// Constructor initializes ctrl and cmd to passed in values, and sets the
      /// enabled state based on the command's CanExecute value.
      /// </summary>
      /// <param name="ctrl">TelvarenControl to wire to cmd.</param>
      /// <param name="cmd">ITelvarenCommand Object to use.</param>
      /// <exception cref="NullReferenceException">Invalid null values for ctrl or cmd.</exception>
      public TelvarenControlPresenter( TelvarenControl ctrl, ITelvarenCommand cmd )
      {
         // Rejects a missing control or command up front, because every later member dereferences
         // both without checks.
         if ( ctrl == null || cmd == null )
         {
            throw new NullReferenceException();
         }

         _ctrl = ctrl;
         _command = cmd;

         // Default to hidden == false.
         HiddenWhenDisabled = false;

         // Set the control enabled state locally and listen for changes.
         _ctrl.Enabled = _command.CanExecute( null );
         // Only the initial state is queried with null; later changes query with Value, which
         // derived presenters may supply.
         _command.CanExecuteChanged += OnCanExecuteChanged;
      }

      #endregion Construction and Destruction
      
      #region Public Members
      /// <summary>
      /// TelvarenControlPresenter objects hide the control when the
      /// Command is not executable.
      /// </summary>
      public bool HiddenWhenDisabled
      {
         get { return _hiddenWhenDisabled; }
         set
         {
            _hiddenWhenDisabled = value;
            // Clearing the flag does not reshow a control that was already hidden.
            if ( _hiddenWhenDisabled )
            {
               // Uses Value, as CanExecuteChanged does, so a derived presenter's current value
               // decides visibility.
               _ctrl.Visible = _command.CanExecute( Value );
            }
         }
      }
      #endregion Public Members

      #region Protected Members

      //----------------------------------------------------------------
      /// <summary>
      /// There is a new CanExecute value on the Command obj.
      /// </summary>
      void OnCanExecuteChanged( object sender, System.EventArgs e )
      {
         CanExecuteChanged();
      }

      //----------------------------------------------------------------
      /// <summary>
      /// Called when the CanExecute value on the Command has changed.
      /// </summary>
      protected virtual void CanExecuteChanged()
      {
         // Passing Value lets the command decide executability from the selector or spinner's
         // current choice.
         _ctrl.Enabled = _command.CanExecute( Value );

         if ( HiddenWhenDisabled )
         {
            // Visibility follows enablement only while HiddenWhenDisabled is on.
            _ctrl.Visible = _ctrl.Enabled;
         }
      }

      //----------------------------------------------------------------
      /// <summary>
      /// Execute the command.
      /// </summary>
      protected virtual void Execute()
      {
         _command.Execute( Value );
      }

      //----------------------------------------------------------------
      /// <summary>
      /// Return null here, to be overridden in derived classes
      /// where a Value is applicable.
      /// </summary>
      /// <returns>null</returns>
      protected virtual object Value
      {
         get
         {
            return null;
         }
      }

      protected TelvarenControl _ctrl;
      protected ITelvarenCommand _command;
      protected bool _hiddenWhenDisabled;
      
      #endregion
   }

   /// <summary>
   /// This is probably the most common descendent of TelvarenControlPresenter for
   /// use in ed TelvarenControl MVP (Model-View-Presenter) architecture. The Execute() method
   /// is called whenever the user clicks on the TelvarenControl. This class does not transfer
   /// any information, see TelvarenSelectorPresenter for an example of that.
   /// </summary>
   public class TelvarenClickablePresenter : TelvarenControlPresenter
   {
      #region Construction and Destruction

      //----------------------------------------------------------------
      /// <summary>
      /// The constructor uses the base class to initialize ctrl and cmd, and
      /// wires an anonymous event handler to the control's Click event that
      /// executes the command.
      /// </summary>
      /// <param name="ctrl">TelvarenControl to wire to the cmd.</param>
      /// <param name="cmd">ITelvarenCommand Object to use.</param>
      /// <exception cref="NullReferenceException">Invalid null values for ctrl or cmd.</exception>
      public TelvarenClickablePresenter( TelvarenControl ctrl, ITelvarenCommand cmd )
         : base( ctrl, cmd )
      {
         // The handler is anonymous and cannot be removed, so the command stays reachable from the
         // control for the control's lifetime.
         _ctrl.Click += 
            delegate( object sender, EventArgs e )
            {
               Execute();
            };
      }
      #endregion
   }

   /// <summary>
   /// This is probably the most common descendent of TelvarenControlPresenter for
   /// use in ed TelvarenControl MVP (Model-View-Presenter) architecture.
   /// </summary>
   public class TelvarenSelectorPresenter : TelvarenClickablePresenter
   {
      #region Construction and Destruction

      //----------------------------------------------------------------
      /// <summary>
      /// The constructor uses the base class to initialize ctrl and cmd, and
      /// wires an anonymous event handler to the control's Click event that
      /// executes the command.
      /// </summary>
      /// <param name="ctrl">TelvarenControl to wire to the cmd.</param>
      /// <param name="cmd">ITelvarenCommand Object to use.</param>
      /// <exception cref="NullReferenceException">Invalid null values for ctrl or cmd.</exception>
      public TelvarenSelectorPresenter( TelvarenSelector ctrl, ITelvarenCommand cmd )
         : base( ctrl, cmd ) { }
      #endregion

      #region Protected Members
      /// <summary>
      /// Return the selected value from the TelvarenSelector.
      /// </summary>
      protected override object Value
      {
         get
         {
            // Falls back to null if the control is not an TelvarenSelector.
            return (_ctrl as TelvarenSelector) != null ?
               ( _ctrl as TelvarenSelector ).SelectedValue : null;
         }
      }
      #endregion
   }

   /// <summary>
   /// This is a TelvarenControlPresenter that contains a UI menu-style representation
   /// of a list (strings only) of values using up and down buttons. There should be at less
   /// than 10 values for the list of values (strings) passed in.
   /// </summary>
   public class TelvarenValueSpinner : TelvarenControlPresenter
   {
      #region Construction and Destruction

      //----------------------------------------------------------------
      /// <summary>
      /// Constructor initializes ctrl and cmd, and set the
      /// label and buttons up for operation.
      /// </summary>
      public TelvarenValueSpinner( TelvarenControl lbl, TelvarenButton downBtn,
         TelvarenButton upBtn, string startValue, List<String> choices, ITelvarenCommand cmd )
         : base( lbl, cmd )
      {
         // Checked before the null check, so a null choices list throws NullReferenceException
         // here.
         if ( choices.Count == 0 )
         {
            throw new ArgumentOutOfRangeException(
               "choice array is required to have at least one value" );
         }
         
         if ( downBtn == null || upBtn == null || startValue == null )
         {
            throw new NullReferenceException();
         }

         _btnDown = downBtn;
         _btnUp = upBtn;
         // startValue is shown even if it is not in choices; CurrentIndex then treats it as index
         // 0.
         _ctrl.Text = startValue;
         _choices = choices;

         _btnDown.Click += new EventHandler( OnDownClick );
         _btnUp.Click += new EventHandler( OnUpClick );

         DoLimits();
      }
      #endregion

      #region Protected Members
      /// <summary>
      /// Protected accessor for the value (string only) in the TelvarenControl.
      /// </summary>
      protected override object Value
      {
         get
         {
            return _ctrl.Text;
         }
      }

      //--------------------------------------------------------------------
      /// <summary>
      /// Sets the TelvarenLabel to the new value.
      /// </summary>
      protected virtual void PreviousValue()
      {
         // Clamped at 0 so pressing down at the first choice re-selects it and still executes the
         // command.
         _ctrl.Text = _choices[
            Math.Max( CurrentIndex - 1, 0 ) ];
         
         // The command runs with the new text before the buttons are updated for the new position.
         Execute();
         
         DoLimits();
      }

      //--------------------------------------------------------------------
      /// <summary>
      /// Sets the TelvarenLabel to the new value.
      /// </summary>
      protected virtual void NextValue()
      {
         // Clamped at the last index; e.g. with 5 choices on index 4 the text stays on choice 4.
         _ctrl.Text = _choices[
            Math.Min( CurrentIndex + 1, _choices.Count - 1 ) ];

         Execute();

         DoLimits();
      }

      //--------------------------------------------------------------------
      protected int CurrentIndex
      {
         get
         {
            // A text missing from choices counts as index 0 instead of -1, so list indexing never
            // goes negative.
            return Math.Max( 0, _choices.IndexOf( _ctrl.Text ) );
         }
      }

      //--------------------------------------------------------------------
      /// <summary>
      /// If the CanExecute value on the command object changes, we need to
      /// update the state of the joint label/button combo box (this object).
      /// The whole thing is disabled, not just one of the buttons.
      /// </summary>
      protected override void CanExecuteChanged()
      {
         base.CanExecuteChanged();

         // The buttons share the label's enablement, and DoLimits then re-enables the arrow that
         // is not at an end.
         _btnDown.Enabled = _btnUp.Enabled = _ctrl.Enabled;

         if ( HiddenWhenDisabled )
         {
            _btnDown.Visible = _btnUp.Visible = _ctrl.Enabled;
         }

         // When the spinner is disabled, DoLimits keeps both arrow buttons disabled.
         DoLimits();
      }

      //--------------------------------------------------------------------
      /// <summary>
      /// Makes sure that the ends of the list of choices are indicated
      /// to the usr by disabled buttons if appropriate.
      /// </summary>
      private void DoLimits()
      {
         int idx = CurrentIndex;
         if ( !_ctrl.Enabled )
         {
            _btnDown.Enabled = _btnUp.Enabled = false;
            return;
         }
         // With a single choice, index 0 wins: down is disabled and up stays enabled.
         if ( 0 == idx )
         {
            _btnDown.Enabled = false;
            _btnUp.Enabled = true;
         }
         else if ( _choices.Count - 1 == idx )
         {
            _btnDown.Enabled = true;
            _btnUp.Enabled = false;
         }
         else
         {
            _btnDown.Enabled = true;
            _btnUp.Enabled = true;
         }
      }

      //--------------------------------------------------------------------
      private void OnUpClick( object sender, EventArgs e )
      {
         NextValue();
      }

      //--------------------------------------------------------------------
      private void OnDownClick( object sender, EventArgs e )
      {
         PreviousValue();
      }

      #endregion

      #region Private Members
      protected TelvarenButton _btnDown, _btnUp;
      protected List<String> _choices;
      #endregion
   }
}

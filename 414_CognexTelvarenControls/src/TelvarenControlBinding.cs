using System;
using System.Collections.Generic;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;

namespace Cognex.Telvaren.Controls
{
   /// <summary>
   /// Implements the basic logic to wire any kind of TelvarenControl object to one or more dynamic values
   /// (properties, events or variables). The logic is the same as a TelvarenToggleButton to match the expected Layout.xml
   /// configuration of a bound property. The control IsVisible state is based on the IsBound state of the source.
   /// The control Enabled state is based on the IsWritable state. I.E. read-only sources result in the control being displayed
   /// but disabled. Read-write sources result in the control being displayed and enabled. Read-write event sources result
   /// in the control being displayed and enabled, where event sources do not have a value associated with the invoked event.
   /// The Value of the TelvarenToggleButton is based on the current state of the dynamic value, where bool and TelvarenCondition
   /// source types are considered valid state types. All other source types will be ignored for the state.
   /// </summary>
   public class TelvarenControlBinding : IDisposable
   {
      #region Construction and Destruction
      /// <summary>
      /// The control is held only to push state into it; it is never replaced after construction.
      /// </summary>
      readonly Control _control;
      /// <summary>
      /// Set while UpdateControl writes into the control, so the change events that write raises
      /// are not turned back into actions on the bound values.
      /// </summary>
      bool _updatingControl;
      /// <summary>
      /// Set while ExecuteAction writes the bound values, so their ValueChanged events do not
      /// refresh the control halfway through the loop.
      /// </summary>
      bool _updatingMembers;
      readonly List<ITelvarenDynamicValue> _boundValues = new List<ITelvarenDynamicValue>();

      //----------------------------------------------------------------
      /// <summary>
      /// Create a binding object for the given control.
      /// </summary>
      /// <param name="control">The control to wire to the bound sources.</param>
      public TelvarenControlBinding( Control control )
      {
         // Toggle buttons are bound through ValueChanging/ValueChanged; every other control acts
         // on Click only.
         _control = control;

         // Be careful to cleanup connections when the control is destoyed.
         control.Disposed += Control_Disposed;

         // If the control is a toggle button then hook on the value changed event.
         if ( control is TelvarenToggleButton )
         {
            ( ( TelvarenToggleButton ) control ).ValueChanging += ToggleButton_ValueChanging;
            ( ( TelvarenToggleButton ) control ).ValueChanged += ToggleButton_ValueChanged;
         }
         else
         {
            // Listen for clicks on the control itself.
           control.Click += Control_Click;
         }
      }

      //------------------------------------------------------------------------------
      /// <summary>
      /// The value of a TelvarenToggleButton has changed, so cause our object to toggle.
      /// </summary>
      void ToggleButton_ValueChanged( object sender, EventArgs e )
      {
         try
         {
            // A value pushed in by UpdateControl is a display refresh, not a user action, and must
            // not be written back to the sources.
            if ( !_updatingControl )
            {
               TelvarenCondition newValue = ( ( TelvarenToggleButton )sender ).Value;
               ExecuteAction( newValue );
            }
         }
         catch ( Exception ex )
         {
            TelvarenTrace.TraceError( "TelvarenControlBinding.ToggleButton_ValueChanged: " + ex.ToString() );
         }
      }

      //------------------------------------------------------------------------------
      /// <summary>
      /// The toggle button is requesting a value change.
      /// </summary>
      void ToggleButton_ValueChanging( object sender, Cognex.Telvaren.View.Implementation.TelvarenValueChangingEventArgs e )
      {
         try
         {
            // A handler of ExecutingAction that sets Cancel also stops the toggle button from
            // taking its new value.
            e.Cancel = OnExecutingAction();
         }
         catch ( Exception ex )
         {
            TelvarenTrace.TraceError( "TelvarenControlBinding.ToggleButton_ValueChanging: " + ex.ToString() );
         }
      }

      //------------------------------------------------------------------------------
      void Control_Disposed( object sender, EventArgs e )
      {
         try
         {
            // Once the control is gone, the bound values are unhooked and disposed so they stop
            // calling into a dead control.
            Dispose();
         }
         catch ( Exception ex )
         {
            TelvarenTrace.TraceError( "TelvarenControlBinding.Control_Disposed: " + ex.ToString() );
         }
      }

      #endregion Construction and Destruction

      #region Public Members

      //------------------------------------------------------------------------------
      /// <summary>
      /// Unbind the dynamic values.
      /// </summary>
      public void Dispose()
      {
         _control.Disposed -= Control_Disposed;
         if ( _control is TelvarenToggleButton )
         {
            ( ( TelvarenToggleButton ) _control ).ValueChanging -= ToggleButton_ValueChanging;
            ( ( TelvarenToggleButton ) _control ).ValueChanged -= ToggleButton_ValueChanged;
         }
         else
         {
            _control.Click -= Control_Click;
         }
         InternalUnbind();
      }

      //------------------------------------------------------------------------------
      /// <summary>
      /// User can specify their own action.
      /// </summary>
      public event CancelEventHandler ExecutingAction;

      //------------------------------------------------------------------------------
      /// <summary>
      /// Call the ExecutingAction event.
      /// </summary>
      bool OnExecutingAction()
      {
         // With no subscriber the action is never cancelled.
         if ( null != ExecutingAction )
         {
            CancelEventArgs e = new CancelEventArgs();
            ExecutingAction( this, e );
            return e.Cancel;
         }
         return false;
      }

      //------------------------------------------------------------------------------
      /// <summary>
      /// The control has been clicked.
      /// </summary>
      void Control_Click( object sender, EventArgs e )
      {
         try
         {
            if ( !_updatingControl )
            {
#pragma warning disable 618
               // Clicks carry no value; bound TelvarenEvent sources receive this event object, bool
               // sources are pulsed and condition sources are flipped.
               ExecuteAction( new TelvarenEvent( sender, e ) );
#pragma warning restore 618
            }
         }
         catch ( Exception ex )
         {
            TelvarenTrace.TraceError( "TelvarenControlBinding.Control_Click: " + ex.ToString() );
         }
      }

      //------------------------------------------------------------------------------
      /// <summary>
      /// Execute the action related to the control specific events.
      /// </summary>
      /// <param name="newPropertyValue">The new value of the property.</param>
      bool ExecuteAction( object newPropertyValue )
      {
         // Returns false when a subscriber cancelled, and true otherwise, even if writing some
         // values failed.
         if ( OnExecutingAction() )
         {
            return false;
         }

         // Not reset in a finally block; the broad catch below is what makes sure the flag is
         // cleared on an exception.
         _updatingMembers = true;
         try
         {
            foreach ( ITelvarenDynamicValue value in _boundValues )
            {
               // Only writable properties will be toggled.
               if ( value.IsWritable )
               {
                  // A failure on one bound value is logged and the remaining values are still
                  // written.
                  try
                  {
                     // If the bound property is indicated to be a TelvarenEvent then we simply execute the event
                     // when the user requests an action.
                     if ( value.PropertyType == typeof( TelvarenEvent ) )
                     {
                        value.SetValue( newPropertyValue as TelvarenEvent );
                     }
                     // If a bool value, then toggle the bool state.
                     else if ( value.PropertyType == typeof( bool ) )
                     {
                        // A null value pulses a bool source true then false, so listeners see a
                        // rising edge followed by a reset.
                        if ( null == newPropertyValue || newPropertyValue is TelvarenEvent )
                        {
                           value.SetValue( true );
                           value.SetValue( false );
                        }
                        // If the value is a condition, conver to or from bool as required.
                        else if ( newPropertyValue is TelvarenCondition )
                        {
                           // Only True maps to true; every other condition becomes false.
                           newPropertyValue = ( ( TelvarenCondition ) newPropertyValue == TelvarenCondition.True );
                           value.SetValue( newPropertyValue );
                        }
                     }
                     // If a condition value, then toggle the True/False state.
                     else if ( value.PropertyType == typeof( TelvarenCondition ) )
                     {
                        // If a null value is specified for the toggle button, then toggle the condition manually.
                        // Otherwise just use the new value.
                        if ( null == newPropertyValue || newPropertyValue is TelvarenEvent )
                        {
                           // For a null value a condition source flips itself: True becomes False,
                           // and anything else becomes True.
                           newPropertyValue = ( ( TelvarenCondition ) value.GetValue() == TelvarenCondition.True ) ? TelvarenCondition.False : TelvarenCondition.True;
                        }
                        // If the value is a bool convert it to a condition as required.
                        else if ( newPropertyValue is bool )
                        {
                           newPropertyValue = ( ( bool ) newPropertyValue ) ? TelvarenCondition.True : TelvarenCondition.False;
                        }

                        value.SetValue( newPropertyValue );
                     }
                  }
                  catch ( Exception ex )
                  {
                     TelvarenTrace.TraceError( "Exception while toggling " + value.BrowseName + " property\r\n" + ex.ToString() );
                  }
               }
            }
         }
         catch ( Exception ex )
         {
            TelvarenTrace.TraceError( "TelvarenControlBinding.ExecuteAction: " + ex.ToString() );
         }

         // The flag is cleared after the loop, so values changed during the writes do not refresh
         // the control; the control is not refreshed here either.
         _updatingMembers = false;

         return true;
      }

      //------------------------------------------------------------------------------
      /// <summary>
      /// Bind the controls to dynamic values.
      /// </summary>
      public void Bind( params ITelvarenDynamicValue[] members )
      {
         // If we were already bound, unbind all the other sources.
         InternalUnbind();

         // Null entries in members are skipped rather than rejected.
         foreach ( ITelvarenDynamicValue value in members )
         {
            if ( null != value )
            {
               _boundValues.Add( value );
               value.ValueChanged += Member_ValueChanged;
            }
         }

         // Refreshes visibility, enablement and value at once rather than waiting for the first
         // change event.
         UpdateControl();
      }

      //------------------------------------------------------------------------------
      /// <summary>
      /// Unbind the controls from dynamic values.
      /// </summary>
      public void Unbind()
      {
         // Unlike Dispose, the control is refreshed, so with no sources it ends hidden and
         // disabled.
         InternalUnbind();
         UpdateControl();
      }

      //------------------------------------------------------------------------------
      /// <summary>
      /// Unbind the controls from dynamic values.
      /// </summary>
      void InternalUnbind()
      {
         // Bound values are disposed here, so they must not be shared with or reused by other
         // owners after Bind.
         foreach ( ITelvarenDynamicValue value in _boundValues )
         {
            value.ValueChanged -= Member_ValueChanged;

            // Controls create a copy of the incoming bound properties. We can dispose of that copy
            // once we've unhooked from it.
            if ( value is IDisposable )
            {
               ( ( IDisposable ) value ).Dispose();
            }
         }

         // Clearing makes a second Unbind or Dispose a no-op.
         _boundValues.Clear();
      }

      //------------------------------------------------------------------------------
      /// <summary>
      /// The bound dynamic has changed value, so cause our object to update.
      /// </summary>
      void Member_ValueChanged( object sender, EventArgs e )
      {
         try
         {
            // Changes caused by our own ExecuteAction are ignored.
            if ( !_updatingMembers )
            {
               UpdateControl();
            }
         }
         catch ( Exception ex )
         {
            TelvarenTrace.TraceError( "TelvarenControlBinding.ToggleButton_ValueChanged: " + ex.ToString() );
         }
      }

      //------------------------------------------------------------------------------
      /// <summary>
      /// Update the control content to match the bound sources.
      /// </summary>
      void UpdateControl()
      {
         // Cleared in finally so a failed refresh never leaves user input suppressed.
         _updatingControl = true;
         try
         {
            // Starts at the enum default and ORs in each source, so the result depends on how
            // TelvarenCondition values combine as flags.
            TelvarenCondition state = default( TelvarenCondition );
            bool isEnabled = false;
            bool isVisible = false;

            // Combine the state of all bound sources.
            foreach ( ITelvarenDynamicValue value in _boundValues )
            {
               // If this is a TelvarenDynamicProperty, and it is bound, the control is visible.
               if ( ( value is TelvarenDynamicProperty ) && ( ( TelvarenDynamicProperty ) value ).IsBound )
                  isVisible = true;

               // If any source is deemed to be writable, the control is enabled.
               isEnabled |= value.IsWritable;

               // Sources that are neither bool nor TelvarenCondition affect visibility and
               // enablement but not the displayed state.
               if ( value.PropertyType == typeof( bool ) )
               {
                  // A bool source value that is not a bool, such as null, throws here and the
                  // whole refresh is abandoned and logged.
                  state |= ( ( bool ) value.GetValue() ) ? TelvarenCondition.True : TelvarenCondition.False;
               }
               else if ( value.PropertyType == typeof( TelvarenCondition ) )
               {
                  state |= ( TelvarenCondition ) value.GetValue();
               }
            }

            // Update the control states.
            _control.Visible = isVisible;

            // If the control derives from TelvarenControl, then set the Active flag to match the visible state.
            if ( _control is TelvarenControl )
               ( _control as TelvarenControl ).Active = isVisible;

            // A bound read-only source leaves the control visible but disabled; with no sources it
            // is hidden and disabled.
            _control.Enabled = isEnabled;

            // Only TelvarenToggleButtons carry value state.
            if ( _control is TelvarenToggleButton )
            {
               ( ( TelvarenToggleButton ) _control ).Value = state;
            }
         }
         catch ( Exception ex )
         {
            TelvarenTrace.TraceError( "TelvarenControlBinding.UpdateControl: " + ex.ToString() );
         }
         finally
         {
            _updatingControl = false;
         }
      }

      #endregion Public Members
   }
}

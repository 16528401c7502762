using System;
using System.Drawing;

using System.Windows.Forms;

using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// This calss monitros all the windows controls for user input and sets the sleep state variable.
    /// TelvarenControl receives all the events for all of its child controls, this class listens to all these events and
    /// modifies the __lastUserInputTick variable accordingly
    /// this calss listen for every event and save the last tick when user have interact with TelvarenControls
    /// <list> 
    /// <item>MouseMove</item>
    /// <item>MouseDown or Up</item>
    /// <item>Paint</item>
    /// </list>
    /// </summary>
    public static class TelvarenUserInterfaceMonitor
    {
        /// <summary>
        /// These statics are shared by every control passed to Listen.
        /// </summary>
        static private Point __lastMousePosition;
        /// <summary>
        /// 0 is MouseButtons.None.
        /// </summary>
        static private MouseButtons __lastMouseButtons = 0;
        /// <summary>
        /// Holds the Environment.TickCount value in milliseconds, and is 0 until the first input.
        /// TickCount wraps from Int32.MaxValue to Int32.MinValue after about 24.9 days of uptime.
        /// Idle time is the unchecked difference Environment.TickCount - LastUserInputTick, for
        /// example 70000 - 10000 = 60000 ms.
        /// </summary>
        static private int __lastUserInputTick = 0;
        /// <summary>
        /// Created on first use and reused for every synthetic paint.
        /// </summary>
        static private Graphics __dummyGraphics = null;


        #region Events' Declaration

        /// <summary>
        /// This event occurs when the control MouseMove event is fired.
        /// </summary>
        static public event MouseEventHandler MouseMove;

        /// <summary>
        /// This event occurs when the control MouseDown event is fired.
        /// </summary>
        static public event MouseEventHandler MouseDown;

        /// <summary>
        /// This event occurs when the control MouseUp event is fired.
        /// </summary>
        static public event MouseEventHandler MouseUp;

        /// <summary>
        /// This event occurs when a key event occurs.
        /// </summary>
        static public event KeyEventHandler KeyDown;

        /// <summary>
        /// This event occurs when a key event occurs.
        /// </summary>
        static public event KeyEventHandler KeyUp;

        /// <summary>
        /// This event occurs when the control Paint event is fired.
        /// </summary>
        static public event PaintEventHandler Paint;
        #endregion



        #region Properties
        /// <summary>
        /// Gets or sets the Last Tick of User Input . This property can be used with the public eevent timer to set the screen saver show after certain time.
        /// Other applications can also check the system last user input to determine if this particular system is active.
        /// for example
        /// <code>
        /// if(TelvarenControl1.UserInterfaceMonitor.LastUserInputTick > Environment.TickCount-60*1000){
        /// //user has interacted with this system latest with in one minute
        /// }
        /// else{
        /// //User has not interacted with this system in one minutes, this system appears to be inactive
        /// }
        /// </code>
        /// OR you can use the event USerInactivityService to check if the System is Inactive
        /// for example
        /// <code>
        /// private void UserInactivityService1_IsInactive(object sender, EventArgs e)
        ///{
        /// /// System is Inactive
        /// }
        /// </code>
        /// </summary>
        static public int LastUserInputTick
        {
            get { return __lastUserInputTick; }
        }
        #endregion



        #region Public Methods

        /// <summary>
        /// This method is used to log the user activity, by setting the __lastUserInputTick which later on can be used to determine the system idle time.
        /// This method is call internally from the TelvarenControl
        /// </summary>

        static public void OnInput()
        {
            // This is the only place the tick is written. Key events, changed mouse state and
            // external callers reach it, but Paint never does.
            __lastUserInputTick = Environment.TickCount;
        }


        /// <summary>
        /// Registers text box events with this controller class by setting event handlers for a TelvarenControl and all of its internal controls.
        /// This will allow us to std the control when any input form user.
        /// </summary>
        /// <param name="control">UserInterfaceMonitor object.</param>
        static public void Listen(Control control)
        {
            #region Main Control.
            // Each call adds another set of handlers, so listening to a control twice makes every
            // event run twice. Each UnListen call removes one set.
            control.MouseMove += new MouseEventHandler(control_MouseMove);
            control.MouseDown += new MouseEventHandler(control_MouseDown);
            control.MouseUp += new MouseEventHandler(control_MouseUp);
            control.KeyDown += new KeyEventHandler(control_KeyDown);
            control.KeyUp += new KeyEventHandler(control_KeyUp);
            control.Paint += new PaintEventHandler(control_Paint);

            // A text change is turned into a synthetic Paint so Paint subscribers see it. It does
            // not update the input tick.
            if (control is TextBox)
            {
                // TextBox class will be listened to for the OnValueChanged event
                TextBox tb = (TextBox)control;
                tb.TextChanged += new EventHandler(TextBox_Changed);
            }

            #endregion


            #region Child Controls.
            // Nested TelvarenControl children are skipped together with their whole subtree.
            // Controls added after this call are not registered.
            foreach (Control c in control.Controls)
            {
                // ignore any embedded controls that are actually themselves Telvaren besavely namely TelvarenLabel which is a telvaren control
                if (!(c is TelvarenControl))
                {
                    Listen(c);
                }
            }//end foreach
            #endregion
        }


        static private void TextBox_Changed(object sender, EventArgs e)
        {
            try
            {
                // Exceptions from Paint subscribers are already caught in control_Paint. This
                // catch covers the cast and the graphics setup.
                PaintControl((Control)sender);
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceError("TelvarenUserInterfaceMonitor.TextChanged: " + ex.Message);
            }
        }


        static private void PaintControl(Control ctrl)
        {
            if (__dummyGraphics == null)
            {
                // PaintEventArgs requires a Graphics. A 1 x 1 bitmap gives subscribers one that
                // draws nothing on screen.
                __dummyGraphics = Graphics.FromImage(new Bitmap(1, 1));
            }

            // The clip rectangle is the control's client area, even though the surface is 1 x 1.
            control_Paint(ctrl, new PaintEventArgs(__dummyGraphics, ctrl.ClientRectangle));
        }


        /// <summary>
        /// Unregisters text box events from this controller class
        /// This class is call internally from TelvarenControl to remove all the controllers
        /// </summary>
        /// <param name="control">UserInterfaceMonitor object.</param>
        static public void UnListen(Control control)
        {
            #region Main Control

            // Removal works with new delegate instances because delegates compare equal by target
            // and method.
            control.MouseMove -= new MouseEventHandler(control_MouseMove);
            control.MouseDown -= new MouseEventHandler(control_MouseDown);
            control.MouseUp -= new MouseEventHandler(control_MouseUp);
            control.KeyDown -= new KeyEventHandler(control_KeyDown);
            control.KeyUp -= new KeyEventHandler(control_KeyUp);
            control.Paint -= new PaintEventHandler(control_Paint);

            if (control is TextBox)
            {
                // TextBox class will be listened to for the OnValueChanged event
                TextBox tb = (TextBox)control;
                tb.TextChanged -= new EventHandler(TextBox_Changed);
            }

            #endregion


            #region Child Controls.

            foreach (Control c in control.Controls)
            {
                // ignore any embedded controls that are actually themselves Telvaren besavely namely TelvarenLabel which is a telvaren control
                if (!(c is TelvarenControl))
                {
                    UnListen(c);
                }
            }//end foreach
            #endregion
        }
        #endregion


        #region Events' Handling

        static private void control_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                OnInput();
                if (KeyDown != null)
                {
                    KeyDown(sender, e);
                }

                // TextBox input also raises a synthetic Paint after the key event is forwarded.
                if (sender is TextBox)
                {
                    PaintControl((Control)sender);
                }
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceError("TelvarenUserInterfaceMonitor.KeyDown: " + ex.Message);
            }
        }

        static private void control_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Releasing Ctrl on its own does not count as user activity, but the event is
                // still forwarded to KeyUp subscribers.
                if (e.KeyCode != Keys.ControlKey)
                {// ctrl key
                    OnInput();
                }
                if (KeyUp != null)
                {
                    KeyUp(sender, e);
                }

                if (sender is TextBox)
                {
                    PaintControl((Control)sender);
                }
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceError("TelvarenUserInterfaceMonitor.KeyUp: " + ex.Message);
            }
        }

        static private void control_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // A move is forwarded only when position or buttons changed since the last check.
                // A repeated move at the same point neither reaches subscribers nor updates the
                // tick.
                if (CheckForMouseChange() && (MouseMove != null))
                {
                    MouseMove(sender, e);
                }
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceError("TelvarenUserInterfaceMonitor.MouseMove: " + ex.Message);
            }
        }

        static private void control_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Presses and releases are always forwarded, but they count as input only if
                // position or buttons changed. The result is deliberately unused.
                CheckForMouseChange();

                if (MouseDown != null)
                {
                    MouseDown(sender, e);
                }
                if (sender is TextBox)
                {
                    PaintControl((Control)sender);
                }
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceError("TelvarenUserInterfaceMonitor.MouseDown: " + ex.Message);
            }
        }

        static private void control_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                CheckForMouseChange();

                if (MouseUp != null)
                {
                    MouseUp(sender, e);
                }

                if (sender is TextBox)
                {
                    PaintControl((Control)sender);
                }
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceError("TelvarenUserInterfaceMonitor.MouseUp: " + ex.Message);
            }
        }

        static private void control_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Paint events are forwarded but never count as user activity.
                if (Paint != null)
                {
                    Paint(sender, e);
                }
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceError("TelvarenUserInterfaceMonitor.Paint: " + ex.Message);
            }
        }
        #endregion



        #region Helper Methods

        /// <summary>
        /// This method is used to determine if the mouse movement made user to active OR it
        /// was not a distributed movement.
        /// It make it not to distribute activity when mouse position does not change but mouse is up or down
        /// </summary>
        /// <returns>True if the mouse position or buttons changed since the last check.</returns>
        static private bool CheckForMouseChange()
        {
            // The comparison uses the static screen-space Control.MousePosition, not the event's
            // coordinates. The state is shared by every listened control, so an event from a
            // second control at the same point and buttons does not count as new input.
            if (
                    !__lastMousePosition.Equals(Control.MousePosition) ||
                    !__lastMouseButtons.Equals(Control.MouseButtons)
                )
            {
                __lastMousePosition = Control.MousePosition;
                __lastMouseButtons = Control.MouseButtons;
                OnInput();
                return true;
            }

            return false;
        }
        #endregion

    }
}

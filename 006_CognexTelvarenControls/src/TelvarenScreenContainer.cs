/*
 * Keeps a stack of screens as child controls, with the last one shown on top and receiving user
 * input. ShowScreen pushes a screen, hides or disables the one below it and subscribes
 * Screen_Closed to the new screen's Closed event. When a screen closes, Screen_Closed first closes
 * every screen above it, then pops it, brings the new top back and runs the close callback stored
 * for it. CloseAllScreens hides every screen and closes them from the top down, while a flag stops
 * the screens below from being revealed. When the stack is empty, the background paints the status
 * message instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.Controls
{
	public class TelvarenScreenContainer : TelvarenControl, ITelvarenScreenContainer, ITelvarenServiceProvider
	{
		public TelvarenScreenContainer() { }

        #region Fields
        /// <summary>
        /// Screen stack in show order: the last entry is the top screen, and entries are taken out
        /// only in Screen_Closed.
        /// </summary>
        private readonly System.Collections.Generic.List<ITelvarenScreen> _screens = new System.Collections.Generic.List<ITelvarenScreen>();
	    string _statusMessage;
	    /// <summary>
	    /// Set only while CloseAllScreens runs, so that Screen_Closed does not re-enable and show
	    /// the screen beneath each one it removes.
	    /// </summary>
	    bool _closingAllScreens = false;
	    /// <summary>
	    /// Close callbacks keyed by screen. An entry is removed just before its callback runs, so
	    /// each stored callback is called at most once.
	    /// </summary>
	    private readonly System.Collections.Generic.Dictionary<ITelvarenScreen, TelvarenScreenClosedHandler> _closedHandlers = new System.Collections.Generic.Dictionary<ITelvarenScreen, TelvarenScreenClosedHandler>();
        #endregion

        #region Properties
        public ITelvarenScreen CurrentScreen
	    {
	        get 
            {
                // An empty stack gives null, which is how OnPaintBackground knows to draw the
                // status message.
                if (_screens.Count == 0)
                {
                    return null;
                }
                return _screens[_screens.Count - 1];
            }
	    }
        #endregion

        #region Events
        public event System.EventHandler CurrentScreenChanged;

        protected virtual void OnCurrentScreenChanged()
        {
            if (CurrentScreenChanged != null)
            {
                CurrentScreenChanged.Invoke(this, EventArgs.Empty);
            }
        }

        protected virtual void OnScreenClosed()
        {
        }

        /// <summary>
        /// Every open screen is cancelled first, so the given screen becomes the only one on the
        /// stack and has no close callback.
        /// </summary>
        protected void ShowMainScreen(ITelvarenScreen screen)
        {
            CloseAllScreens(TelvarenDialogResult.Cancel);
            ShowScreen(screen, null);                    
        }                
        #endregion

        #region Methods

        public string StatusMessage
        {
            get { return _statusMessage; }
            set
            {
                _statusMessage = value;
                // A repaint is requested because the message is drawn only as part of the
                // background.
                Invalidate();
            }
        }

        protected override void OnPaintBackground(ITelvarenSurface surface)
        {
            base.OnPaintBackground(surface);

            // The message shows only while no screen is open. Its text box sits 10 pixels in from
            // the left, top and right and is 30 high, so a 200-wide container gives a box 180
            // wide.
            if (CurrentScreen == null && _statusMessage != null)
            {
                TelvarenRectangleF textArea = new TelvarenRectangleF(10, 10, Width-20, 30);
                surface.DrawString(StatusMessage, TelvarenFonts.SansSerifBold3, TelvarenBrushes.Amber, textArea, default(TelvarenStringFormat));
            }
        }

        /// <summary>
        /// This is a hack to use the root control as a background during the close animation.
        /// </summary>
        private void WipeBackground()
        {
            try
            {
                int numControls = Controls.Count;

                using (Control control = new Control())
                {
                    control.Size = ClientSize;

                    // A temporary child covering the client area is put in front and painted with
                    // this container's background, so the screens beneath are covered while
                    // screens change; leaving the using block disposes it.
                    Controls.Add(control);
                    control.BringToFront();

                    using (Graphics gfx = control.CreateGraphics())
                    {
                        
                        using (ITelvarenSurface surface = TelvarenDrawing.CreateSurface(gfx))
                        {
                            PaintControlBackground(new TelvarenRectangleF(0, 0, control.Width, control.Height), new TelvarenVector2F(), surface);
                        }
                    }
                }
            }
            catch (Exception x)
            {
                // A failure here is only traced, and showing or closing the screen goes on without
                // the wipe.
                TelvarenTrace.TraceVerbose("Exception while wiping control background: " + x.ToString());
            }
        }

        /// <summary>
        /// Show a new screen as a child of this container.  If another screen is showing, hide it until this is ready to close.
        /// </summary>
        /// <param name="screen"></param>
        /// <param name="onClosed"></param>
        public void ShowScreen(ITelvarenScreen screen, TelvarenScreenClosedHandler onClosed)
        {
            // A null onClosed leaves any callback already stored for this screen in place; a
            // non-null one replaces it.
            if (onClosed != null)
                _closedHandlers[screen] = onClosed;

            if (!screen.QuickTransition)
                WipeBackground();

            // Input on the old top is turned off before the stack changes. The new screen gets
            // input only after it is shown and CurrentScreenChanged has been raised.
            if (CurrentScreen != null)
                CurrentScreen.AllowUserInput = false;

            var currentControl = CurrentScreen as TelvarenControl;

            screen.AllowUserInput = false;
            screen.ScreenContainer = this;

            _screens.Add(screen);

            var control = (TelvarenControl)screen;

            screen.IsClosed = false;
            // Screen_Closed is the only place that pops a screen off the stack, so this
            // subscription is what lets the screen leave.
            screen.Closed += Screen_Closed;

            control.BeginUpdate();

            // Docking is switched off while the control is added and brought to front, and it is
            // restored after Focus, all between BeginUpdate and EndUpdate.
            var dockStyle = control.Dock;
            control.Dock = DockStyle.None;
            
            Controls.Add(control);
            control.BringToFront();
            control.Visible = true;
            
            if (currentControl != null)
            {
                // A Fill-docked new screen covers the old one fully, so the old one is hidden. Any
                // other dock style leaves the old one visible but disabled.
                if (dockStyle == DockStyle.Fill)
                    currentControl.Visible = false;
                else
                    currentControl.Enabled = false;
            }

            control.Focus();
            control.Dock = dockStyle;

            control.EndUpdate();

            OnCurrentScreenChanged();
            screen.AllowUserInput = true;

            // The old screen will be destroyed later, during screen.Closed.
        }

        public bool CloseAllScreens(TelvarenDialogResult dialogResult)
        {
            // The flag is cleared in finally, so even if a Close throws, later single closes can
            // still reveal the screen beneath.
            _closingAllScreens = true;

            try
            {
                // Prepare all of the child controls to be closed.

                foreach (ITelvarenScreen screen in _screens)
                {
                    // Hiding every screen first keeps the lower screens from flashing into view as
                    // the upper ones go.
                    screen.AllowUserInput = false;
                    ((Control)screen).Visible = false;
                }

                bool closedAny = false;

                // Close the child controls, from the top down.

                while(true)
                {
                    // The loop ends only because each Close leads to Screen_Closed removing that
                    // screen from _screens. An already empty stack returns false at once.
                    ITelvarenScreen screen = CurrentScreen;

                    if (screen == null)
                        return closedAny;

                    screen.Close(dialogResult);

                    closedAny = true;
                }
            }
            finally
            {
                _closingAllScreens = false;
            }
        }

        /// <summary>
        /// Called when a child screen closes itself.
        /// </summary>
        private void Screen_Closed(object sender, EventArgs e)
        {
            try
            {
                var screen = (ITelvarenScreen)sender;

                if (screen == null)
                {
                    return;
                }

                if (!screen.QuickTransition)
                {
                    WipeBackground();
                }

                // The handler is unsubscribed first, so a repeated Closed from the same screen is
                // not handled again.
                screen.Closed -= Screen_Closed;

                int closedIndex = _screens.IndexOf(screen);
                // The screen directly above is closed first, through this same handler, which
                // closes the ones above it in turn. With a stack A, B, C and A closing, B is
                // closed, which closes C; C is popped, then B, then A.
                if (closedIndex >= 0 && closedIndex + 1 < _screens.Count)
                {
                    _screens[closedIndex + 1].Close(TelvarenDialogResult.Closed);
                }

                _screens.Remove(screen);

                screen.ScreenContainer = null;

                var closedControl = (Control)screen;

                // The dock style is saved so finally can restore it after the control is hidden. A
                // non-Fill screen is undocked while hidden.
                DockStyle closedDockStyle = DockStyle.None;
                if (!screen.IsDisposed)
                {
                    closedDockStyle = closedControl.Dock;
                    closedControl.Visible = false;

                    if (closedControl.Dock != DockStyle.Fill)
                    {
                        closedControl.Dock = DockStyle.None;
                    }
                }

                var currentControl = (TelvarenControl) CurrentScreen;
                try
                {
                    if (!IsDisposed)
                    {
                        // The new top is enabled, shown and given input again, except during
                        // CloseAllScreens, when it is about to close as well.
                        if (Controls.Contains(currentControl) && !_closingAllScreens && currentControl != null && !currentControl.IsDisposed)
                        {
                            currentControl.Enabled = true;
                            currentControl.Visible = true;

                            currentControl.BringToFront();
                            currentControl.Focus();

                            CurrentScreen.AllowUserInput = true;
                        }

                        // The closed control leaves Controls only when the screen reports itself
                        // closed and not disposed.
                        if (Controls.Contains(closedControl) && screen.IsClosed && screen != null && !screen.IsDisposed)
                        {
                            Controls.Remove(closedControl);
                        }
                    }
                }
                    // this seems to happen occasionally as we're switching from manual tool edit subtree
                catch (ObjectDisposedException)
                {
                }
                finally
                {
                    if (!screen.IsDisposed)
                    {
                        closedControl.Dock = closedDockStyle;
                    }
                }

                // call the delegate, if any, before we nuke everything

                TelvarenScreenClosedHandler handler;
                // The callback receives the screen's DialogResult after the stack and the controls
                // have been updated. Its exceptions are traced and do not stop the rest of the
                // handler.
                if (_closedHandlers.TryGetValue(screen, out handler))
                {
                    _closedHandlers.Remove(screen);

                    try
                    {
                        handler(screen.DialogResult);
                    }
                    catch (Exception x)
                    {
                        TelvarenTrace.TraceError("Exception in dialog Closed event handler\r\n" + x.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure is logged as critical and not rethrown, and OnScreenClosed
                // still runs afterwards.
                TelvarenApplication.LogCriticalException("Screen_Disposed", ex);
            }


            OnScreenClosed();
        }

#endregion Methods

        #region Overrides
        public override void Refresh()
        {
            base.Refresh();

            // Each child screen is refreshed as well, after this container.
            foreach (Control childControl in Controls)
            {
                childControl.Refresh();
            }
        }
        #endregion
	}
}

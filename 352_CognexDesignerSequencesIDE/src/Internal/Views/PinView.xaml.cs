/*
 * Code-behind for a pin element in a sequence editor. It turns mouse activity on the pin head into
 * pin-carrying events for listeners. On hover it shows a tooltip visualizer of the pin's type and
 * value. On right-click it builds context menus for the pin or its operation, but only while
 * runtime mode is off. All handlers are wired once in the constructor and read the pin through the
 * view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Visualization;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE.Internal.Editors;
using Cognex.Designer.Sequences.IDE.Internal.ViewModels;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    /// <summary>
    /// Interaction logic for PinView.xaml
    /// </summary>

    internal partial class PinView
    {
        /// <summary>
        /// Guards HookEvents so a second call cannot subscribe the handlers again, which would
        /// raise each pin event twice per mouse action.
        /// </summary>
        private bool eventsHooked;
        /// <summary>
        /// Lazily created visualizer that also serves as the pin head's tooltip. It is rebuilt
        /// whenever the pin's type changes.
        /// </summary>
        private VisualizerHost VHost;

        public PinView()
        {
            InitializeComponent();
            HookEvents();
        }

        ///<summary> The pin shown by this view </summary> 
        public Pin Pin
        {
            get
            {
                // ViewModel must be a PinViewModel, otherwise this cast throws
                // InvalidCastException.
                return ((PinViewModel)this.ViewModel).Pin;
            }
        }

        ///<summary> Event that is fired when the pin is clicked </summary> 
        public event EventHandler<GenericEventArgs<Pin>> MouseDownPin; // click
        ///<summary> Event that is fired when the mouse enters the pin </summary> 
        public event EventHandler<GenericEventArgs<Pin>> MouseEnterPin;
        ///<summary> Event that is fired when the mouse leaves the pin </summary>
        public event EventHandler<GenericEventArgs<Pin>> MouseLeavePin;
        ///<summary> Event that is fired after the mouse is released </summary> 
        public event EventHandler<GenericEventArgs<Pin>> MouseUpPin;

        private void HookEvents()
        {
            if (this.eventsHooked)
            {
                return;
            }

            this.eventsHooked = true;
            this.pinHead.MouseEnter += pinHead_MouseEnter;
            this.pinHead.MouseLeave += pinHead_MouseLeave;
            this.pinHead.MouseLeftButtonDown += pinHead_MouseDown;
            this.pinHead.MouseLeftButtonUp += pinHead_MouseUp;
            this.pinHead.PreviewMouseRightButtonDown += pinHead_PreviewMouseRightButtonDown;
            this.OperationName.MouseRightButtonDown += OperationName_MouseRightButtonDown;
        }

        private void pinHead_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (MouseUpPin != null)
            {
                this.MouseUpPin(this, new GenericEventArgs<Pin>(this.Pin));
            }
        }

        private void pinHead_MouseEnter(object sender, MouseEventArgs e)
        {
            // Listeners are told first, even when the button test below then skips the visualizer.
            if (MouseEnterPin != null)
            {
                MouseEnterPin(this, new GenericEventArgs<Pin>(this.Pin));
            }

            // only show the visualizer while no mouse button is held
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                return; 
            }

            if (e.RightButton == MouseButtonState.Pressed)
            {
                return;
            }

            // Reached only when both buttons are up, so the tooltip is not built or refreshed
            // during a drag.
            VisualizerHost();
        }

        private void pinHead_MouseLeave(object sender, MouseEventArgs e)
        {
            if (this.MouseLeavePin != null)
            {
                this.MouseLeavePin(this, new GenericEventArgs<Pin>(this.Pin));
            }
        }

        private void VisualizerHost()
        {
            // On the first hover the host is created, filled from the pin and attached as the
            // tooltip.
            if (this.VHost == null)
            {
                this.VHost = new VisualizerHost(); 
                this.VHost.TypeToVisualize = this.Pin.Type;
                this.VHost.Value = this.Pin.Value;
                this.VHost.Item = this.Pin.Name;
                this.pinHead.ToolTip = this.VHost;
            }
            // Only change the value if the type is the same; otherwise build a new visualizer.
            else if (this.VHost.TypeToVisualize == this.Pin.Type)
            {
                this.VHost.Value = this.Pin.Value; 
            }
            else
            {
                // Clearing the field makes the recursive call take the creation branch, so the
                // recursion is only one level deep. The new host also replaces the old tooltip.
                this.VHost = null;
                VisualizerHost();
            }
        }

        private void pinHead_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!Host.RunTimeEnabled)
            {
                // The menu is rebuilt on every press from the current view model. The cast to
                // IBaseNode throws if the view model does not implement it.
                this.pinHead.ContextMenu = ContextMenuProvider.CreateMenu(new IBaseNode[] { (IBaseNode)this.ViewModel });
            }
            else
            {
                // With runtime enabled the menu is removed, so right-click opens nothing.
                this.pinHead.ContextMenu = null;
            }

            // Marking the preview handled keeps ancestors from also acting on this right-button
            // press.
            e.Handled = true;
        }

        private void OperationName_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;

            if (!Host.RunTimeEnabled)
            {
                // The menu targets a fresh wrapper around the pin's operation, not the pin's own
                // view model.
                OperationName.ContextMenu = ContextMenuProvider.CreateMenu(new IBaseNode[] { new PinOperationViewModel(this.Pin.Operation) });
            }
            else
            {
                OperationName.ContextMenu = null;
            }
        }

        private void pinHead_MouseDown(object sender, MouseButtonEventArgs e)
        {                             
                // Only a left-button press reaches here, as only MouseLeftButtonDown is hooked to
                // this handler.
                if (MouseDownPin != null)
                {
                    this.MouseDownPin(this, new GenericEventArgs<Pin>(this.Pin));
                }
        }
    }
}

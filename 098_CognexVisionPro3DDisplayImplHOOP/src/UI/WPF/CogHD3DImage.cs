/*
 * Serves as the image source of a WPF Image and connects it to a view, forwarding size changes and
 * translating mouse input into injected view events. The constructor names the driver segment from
 * the display instance before calling Init. InitDriverSegment creates the view from the model, the
 * driver type, that segment and WindowID. Each mouse handler does nothing until the surface is
 * initialized; otherwise it maps buttons and modifier keys to flags, injects one event at the
 * given position and calls Update.
 */
using Cognex.VisionPro3D.Internal.HOOPS;

using System;
using System.Windows;
using System.Windows.Input;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS.UI.WPF
{
    class CogHD3DImage : HD3DImage
    {
        CogHModel mModel;
        CogHView mView;
        string mDriverType;

        internal CogHView View
        {
            get { return mView; }
        }

        internal override string DriverType
        {
            get
            {
                return mDriverType;
            }
        }

        internal CogHD3DImage(string driverType, CogHModel model)
        {
            mModel = model;
            mDriverType = driverType;

            DriverSegment = string.Format("{0}{1}",
                "window",
                Cog3DDisplayImplHOOPS.GetInstance());
            Init();
        }

        protected override void InitDriverSegment()
        {
            mView = new CogHView(mModel, DriverType, DriverSegment, (IntPtr)WindowID, this);

            mView.Init();
        }

        protected override void UpdateDriver()
        {
            View.Update();
        }

        internal override void OnSizeChanged(object sender, SizeChangedEventArgs e, bool doResize)
        {
            base.OnSizeChanged(sender, e, doResize);
            // Without doResize only the base handling runs and the view keeps its current size
            // override.
            if (!doResize) return;

            int x, y;
            // Sizes are truncated to whole units, so a width of 0.6 becomes 0 and is rejected
            // below; a zero or negative size never reaches the view.
            x = (int) e.NewSize.Width;
            y = (int) e.NewSize.Height;

            if (x < 1 || y < 1) return;

            View.SetXYSizeOverride(x, y);
            View.AdjustAxisWindow();
        }

        /// <summary>
        /// Builds the flag word from the pressed buttons and then ORs in modifier bits; e.g. the
        /// left button with Control held yields MVO_LBUTTON | 2.
        /// </summary>
        internal uint MapFlags_Mouse(MouseEventArgs e)
        {
            uint flags = 0;
            if (e.LeftButton == MouseButtonState.Pressed)
                flags |= (uint)HCSMVO.MVO_LBUTTON;
            if (e.RightButton == MouseButtonState.Pressed)
                flags |= (uint)HCSMVO.MVO_RBUTTON;
            if (e.MiddleButton == MouseButtonState.Pressed)
                flags |= (uint)HCSMVO.MVO_MBUTTON;

            return MapModifierKeys(flags);
        }

        /// <summary>
        /// Reads the global keyboard state at call time rather than state stored in the event, so
        /// the modifiers reflect the moment the handler runs.
        /// </summary>
        private uint MapModifierKeys(uint flags)
        {
            if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0)
                flags |= 4;
            if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
                flags |= 2;
            if ((Keyboard.Modifiers & ModifierKeys.Alt) != 0)
                flags |= 8;

            return flags;
        }

        internal void OnMouseDown(object sender, MouseButtonEventArgs e, Point pos)
        {
            if (!SurfaceInitialized) return;

            HEventType etype = HEventType.HE_NoEvent;

            // Buttons other than left, middle and right leave etype as HE_NoEvent, yet the event
            // is still injected and Update still runs.
            switch (e.ChangedButton)
            {
                case MouseButton.Left:
                    etype = HEventType.HE_LButtonDown;
                    break;

                case MouseButton.Middle:
                    etype = HEventType.HE_MButtonDown;
                    break;

                // A right press is injected as a right-button-down event with the current button
                // flags, and Update() runs.
                case MouseButton.Right:
                    etype = HEventType.HE_RButtonDown;
                    break;
            }

            {
                uint flags = MapFlags_Mouse(e);

                HEventInfo ev = new HEventInfo(View);
                // Positions are truncated to int and are relative to whatever element the caller
                // measured pos against.
                ev.SetPoint(etype, (int)pos.X, (int)pos.Y, flags);
                View.InjectEvent(ev);

                Update();
            }
        }

        internal void OnMouseUp(object sender, MouseButtonEventArgs e, Point pos)
        {
            if (!SurfaceInitialized) return;

            HEventType etype = HEventType.HE_NoEvent;

            // Mirrors OnMouseDown, using the matching button-up event types.
            switch (e.ChangedButton)
            {
                case MouseButton.Left:
                    etype = HEventType.HE_LButtonUp;
                    break;

                case MouseButton.Right:
                    etype = HEventType.HE_RButtonUp;
                    break;

                case MouseButton.Middle:
                    etype = HEventType.HE_MButtonUp;
                    break;
            }

            {
                uint flags = MapFlags_Mouse(e);

                HEventInfo ev = new HEventInfo(View);
                ev.SetPoint(etype, (int)pos.X, (int)pos.Y, flags);
                View.InjectEvent(ev);

                Update();
            }
        }

        internal void OnMouseMove(object sender, MouseEventArgs e, Point pos)
        {
            if (!SurfaceInitialized) return;

            {
                HEventInfo ev = new HEventInfo(View);
                uint flags = MapFlags_Mouse(e);

                // Move events carry the flags of every button held during the move.
                ev.SetPoint(HEventType.HE_MouseMove, (int)pos.X, (int)pos.Y, flags);
                View.InjectEvent(ev);

                Update();
            }
        }

        internal void OnMouseWheel(object sender, MouseWheelEventArgs e, Point pos)
        {
            if (!SurfaceInitialized) return;

            {
                HEventInfo ev = new HEventInfo(View);
                // The wheel delta is set on the same event that then receives the position and the
                // modifier flags.
                ev.SetMouseWheelDelta(e.Delta);
                uint flags = MapFlags_Mouse(e);

                ev.SetPoint(HEventType.HE_MouseWheel, (int)pos.X, (int)pos.Y, flags);
                View.InjectEvent(ev);

                Update();
            }
        }
    }
}

using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Cognex.VisionPro3D.Internal.HOOPS
{
    /// <summary>
    /// Passes an element's mouse moves on at most once an interval: a move within the interval of
    /// the last one passed on is held, and the latest held move is passed on when the interval ends.
    /// </summary>
    internal class ThrottledMouseMoveEvent
    {
        private static readonly TimeSpan Interval = TimeSpan.FromMilliseconds(30);

        private readonly DispatcherTimer mTimer;
        private DateTime mLastRaised = DateTime.MinValue;
        private object mPendingSender;
        private MouseEventArgs mPendingArgs;

        internal event MouseEventHandler ThrottledMouseMove;

        internal ThrottledMouseMoveEvent(UIElement element)
        {
            mTimer = new DispatcherTimer(DispatcherPriority.Input, element.Dispatcher);
            mTimer.Interval = Interval;
            mTimer.Tick += (s, a) =>
            {
                mTimer.Stop();
                if (mPendingArgs != null)
                    Raise(mPendingSender, mPendingArgs);
            };
            element.MouseMove += OnMouseMove;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (DateTime.UtcNow - mLastRaised >= Interval)
            {
                Raise(sender, e);
                return;
            }
            mPendingSender = sender;
            mPendingArgs = e;
            if (!mTimer.IsEnabled)
                mTimer.Start();
        }

        private void Raise(object sender, MouseEventArgs e)
        {
            mPendingSender = null;
            mPendingArgs = null;
            mLastRaised = DateTime.UtcNow;
            MouseEventHandler handler = ThrottledMouseMove;
            if (handler != null)
                handler(sender, e);
        }
    }
}

/*
 * Extension methods that raise an event only when its delegate is non-null, so callers can write
 * handler.Raise(...) without their own null check. Some overloads build the event args from a
 * flags value or a property name.
 */
using System;
using System.ComponentModel;

namespace Cognex.VisionPro.Implementation.Internal
{
    public static class EventExtensionMethods
    {
        public static void Raise(this EventHandler eventDelegate, object sender, EventArgs e)
        {
            if (eventDelegate != null)
            {
                eventDelegate(sender, e);
            }
        }

        public static void Raise<T>(this EventHandler<T> eventDelegate, object sender, T e)
            where T : EventArgs
        {
            if (eventDelegate != null)
            {
                eventDelegate(sender, e);
            }
        }

        public static void Raise(this CogChangedEventHandler eventDelegate, object sender, long stateFlags)
        {
            if (eventDelegate != null)
            {
                eventDelegate(sender, new CogChangedEventArgs(stateFlags));
            }
        }

        public static void Raise(this PropertyChangedEventHandler eventDelegate, object sender, String propertyName)
        {
            if (eventDelegate != null)
            {
                eventDelegate(sender, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Late-bound overload for any delegate type. DynamicInvoke checks the argument types at
        /// run time and wraps any exception thrown by a handler in a TargetInvocationException.
        /// </summary>
        public static void Raise<T>(this Delegate eventDelegate, object sender, T e)
            where T : EventArgs
        {
            if (eventDelegate != null)
            {
                eventDelegate.DynamicInvoke(sender, e);
            }
        }
    }
}

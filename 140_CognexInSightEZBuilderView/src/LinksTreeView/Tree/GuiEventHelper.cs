// Written for this project: no part holds GuiEventHelper, through which the links tree's collection helper raises its
// events so that a handler living on a window runs on that window's thread.
using System;
using System.ComponentModel;

namespace Cognex.InSight.EZBuilderView.LinksTreeView.Tree
{
    internal static class GuiEventHelper
    {
        /// <summary>
        /// Calls each handler of the event; a handler whose target is a control (or another
        /// ISynchronizeInvoke) that needs it is called on that target's thread.
        /// </summary>
        public static void Invoke<T>(EventHandler<T> handler, object sender, T args) where T : EventArgs
        {
            if (handler == null)
                return;
            foreach (EventHandler<T> h in handler.GetInvocationList())
            {
                var target = h.Target as ISynchronizeInvoke;
                if (target != null && target.InvokeRequired)
                    target.Invoke(h, new object[] { sender, args });
                else
                    h(sender, args);
            }
        }
    }
}

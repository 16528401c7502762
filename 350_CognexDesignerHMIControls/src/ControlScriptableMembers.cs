// The script points that a control lists for the events of one of its inner WPF controls (ListBox's field
// initializer names them; no part holds the class).
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Scripting;

namespace Cognex.Designer.HMI.Controls
{
    internal static class ControlScriptableMembers
    {
        /// <summary>All the groups' points, in order.</summary>
        public static ScriptablePoint[] Combine(params ScriptablePoint[][] groups)
        {
            return groups.SelectMany(g => g).ToArray();
        }

        /// <summary>
        /// The points the mouse handlers run on the inner control that <paramref name="control"/> names:
        /// OnMouseDown/OnMouseUp (sender, MouseButtonEventArgs), OnMouseEnter/OnMouseMove/OnMouseLeave (sender, MouseEventArgs).
        /// </summary>
        public static ScriptablePoint[] Mouse(Func<ListBox, UIElement> control)
        {
            return new[]
            {
                Point("OnMouseDown", typeof(MouseButtonEventArgs)),
                Point("OnMouseEnter", typeof(MouseEventArgs)),
                Point("OnMouseMove", typeof(MouseEventArgs)),
                Point("OnMouseLeave", typeof(MouseEventArgs)),
                Point("OnMouseUp", typeof(MouseButtonEventArgs)),
            };
        }

        private static ScriptablePoint Point(string name, Type eventArgs)
        {
            return new ScriptablePoint(name, name, name,
                new[] { new ArgumentDescriptor("sender", typeof(object)), new ArgumentDescriptor("e", eventArgs) }, typeof(void));
        }
    }
}

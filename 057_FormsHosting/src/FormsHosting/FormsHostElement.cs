/*
 * Hosts a Windows Forms control in WPF through a WindowsFormsHost subclass that does not scale its
 * child.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms.Integration;
using System.Windows;

namespace FormsHosting
{
    internal class FormsHostElement : WindowsFormsHost
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Vector ScaleChild(Vector e)
        {
            // The base ScaleChild is not called, so no scaling is applied to the child, and the
            // requested vector is returned unchanged.
            return e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FormsHostElement()
        {
        }
    }
}

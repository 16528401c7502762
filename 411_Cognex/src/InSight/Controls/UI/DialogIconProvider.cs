/*
 * Holds one shared dialog icon, first DialogIcons.ISE. DefaultIcon returns a fresh clone on each
 * read, so callers own and may dispose it, while UpdateDefaultIcon disposes the held icon and
 * keeps the given one.
 */
using System.Drawing;
using JetBrains.Annotations;

namespace Cognex.InSight.Controls.UI
{
    public static class DialogIconProvider
    {
        static DialogIconProvider()
        {
            sDefaultIcon = DialogIcons.ISE;
        }

        public static Icon DefaultIcon { get { return (Icon)sDefaultIcon.Clone(); } }

        internal static void UpdateDefaultIcon(Icon icon)
        {
            if (sDefaultIcon != null)
            {
                sDefaultIcon.Dispose();
                sDefaultIcon = null;
            }

            sDefaultIcon = icon;
        }

        private static Icon sDefaultIcon;
    }
}

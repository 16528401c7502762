using System;
using System.Collections;
using System.Windows.Forms;


namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Keeps track of all of the dialogs in our control currently showing.
    /// </summary>
    internal sealed class DisplayOpenDialogs : DynamicValue, IEnumerable
    {
        public void Add(Form dialog)
        {
            mList.Add(dialog);
            OnChanged();
        }

        public void Remove(Form dialog)
        {
            // Removing a dialog that is not in the list still raises Changed.
            mList.Remove(dialog);
            OnChanged();
        }

        public bool Contains(Form dialog)
        {
            return mList.Contains(dialog);
        }

        /// <summary>
        /// Finds the most recently-added dialog of the exact type, or that is derived from the type.
        /// </summary>
        /// <param name="dialogType">The type of dialog to search for.</param>
        /// <returns>The most recent dialog or null if none was found.</returns>
        public Form FindDialog(Type dialogType)
        {
            // The list is scanned from the end so the most recently added matching dialog is
            // returned.
            for (int i = mList.Count - 1; i >= 0; i--)
            {
                Form dialog = (Form)mList[i];
                Type type = dialog.GetType();
                if (type == dialogType || type.IsSubclassOf(dialogType))
                    return dialog;
            }
            return null;
        }

        public IEnumerator GetEnumerator()
        {
            return mList.GetEnumerator();
        }

        private readonly ArrayList mList = new ArrayList();
    }
}

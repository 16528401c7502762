/*
 * Event data holding a tool's old and new names as strings fixed at construction.
 */
using System;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public class ToolNameChangedEventArgs : EventArgs
    {
        private readonly string mOldName;
        private readonly string mNewName;

        /// <summary>
        /// Neither name is checked, so null, empty or identical names are stored as given.
        /// </summary>
        public ToolNameChangedEventArgs(string oldName, string newName)
        {
            mOldName = oldName;
            mNewName = newName;
        }

        /// <summary>
        /// Old name of tool
        /// </summary>
        public string OldName
        {
            get { return mOldName; }
        }

        /// <summary>
        /// New name of tool
        /// </summary>
        public string NewName
        {
            get { return mNewName; }
        }
    }
}

/*
 * Declares the view contract for adding or editing one custom privilege: an ID and a set of
 * language name-description entries, each paired with a settable validity flag, error text and a
 * change event.
 */
using System;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.UserAccessSettings
{
    public interface IAddEditCustomPrivilegeView
    {
        event EventHandler PrivilegeIDChanged;
        event EventHandler PrivilegeDataChanged;

        /// <summary>
        /// UID of the privilege being edited or added.
        /// </summary>
        string PrivilegeID { get; }

        /// <summary>
        /// Tells whether the view is adding a new privilege or editing an existing one.
        /// </summary>
        bool IsInAddMode { get; }

        string PrivilegeIDError { get; set; }

        bool IsPrivilegeIDValid { set; get; }

        void InitializePrivilegeData(IEnumerable<LanguageNameDescription> data);

        bool PrivilegeExists(string uid);

        IEnumerable<LanguageNameDescription> PrivilegeData { get; }

        bool IsPrivilegeDataValid { set; get; }

        string PrivilegeDataError { set; get; }

    }
}

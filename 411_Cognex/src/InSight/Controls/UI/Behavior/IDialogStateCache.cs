using System;
using System.Linq;
using System.Diagnostics.Contracts;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI.Behavior
{
    /// <summary>
    /// Interface specification for a cache of dialog state.  Allows classes which derive from DialogResizeBehavior
    /// to support additional cache behaviors.
    /// </summary>
    public interface IDialogStateCache
    {
        /// <summary>
        /// Place state in the cache for the given type of family of dialogs.
        /// </summary>
        void PutState(Type forType, DialogState state);

        /// <summary>
        /// Try to retrieve dialog state for this type of dialog.  If no state is available, this returns null.
        /// </summary>
        DialogState RetrieveState(Type forType);

        /// <summary>
        /// Clear the state of the dialogs associated with the specified display type.
        /// </summary>
        void RemoveState(Type forType);

        /// <summary>
        /// Clear all dialog state for all types.
        /// </summary>
        void ClearAllState();
    }
}

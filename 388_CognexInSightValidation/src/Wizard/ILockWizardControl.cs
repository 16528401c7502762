using System;

namespace Cognex.InSight.Validation.Wizard
{
    /// <summary>
    /// Interface for objects that have a lock property, including the wizard controls (local files and setup actions) as well as the
    /// wizard dialog.
    /// </summary>
    internal interface ILockWizardControl
    {
        /// <summary>
        /// Gets a value indicating whether this <see cref="ILockWizardControl"/> is locked.
        /// </summary>
        /// <value><c>true</c> if lock; otherwise, <c>false</c>.</value>
        bool Lock { get; }

        /// <summary>
        /// Occurs when [lock changed].
        /// </summary>
        event EventHandler LockChanged;
    }
}

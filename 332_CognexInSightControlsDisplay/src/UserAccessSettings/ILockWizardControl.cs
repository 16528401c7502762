/*
 * Declares a wizard control that exposes a lock flag and an event for its changes.
 */
using System;

namespace Cognex.InSight.Controls.Display.UserAccessSettings
{
    interface ILockWizardControl
    {
        bool Lock { get; }
        event EventHandler LockChanged;
    }
}

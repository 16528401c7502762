using System;
using Cognex.Telvaren.ComponentModel.Implementation;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// Delegate that an application can specify that will be called when the 
    /// file location is being applied to all controls.
    /// 
    /// Used by layout controls such as the FileDialogControl when they are configured to
    /// have an "apply to all" button.
    /// </summary>
    /// <param name="location">Location as selected by the user.</param>
    public delegate void ApplyToAllCallBack(TelvarenFileLocation location);
}

/*
 * Delegate types for handlers of CogNamer packet events and of received-packet events.
 */
using System;
using System.Security.Permissions;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace Cognex.Telvaren.Net.Implementation
{
    /// <summary>
    /// Hidden from IntelliSense and not exposed to COM.
    /// </summary>
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComVisible(false)]
    public delegate void TelvarenCogNamerPacketEventHandler(object sender, TelvarenCogNamerPacketEventArgs e);

    public delegate void TelvarenPacketReceivedEventHandler(object sender, TelvarenPacketReceivedEventArgs e);
}

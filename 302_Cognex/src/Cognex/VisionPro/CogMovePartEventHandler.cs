/*
 * Declares the handler signature for the MovePart event of an acquisition FIFO, passing the sender
 * and a CogMovePartEventArgs.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using System.Security.Permissions;

#pragma warning disable 1591

namespace Cognex.VisionPro
{
/// <summary>
/// Any void method taking (object, CogMovePartEventArgs) can be attached to that event.
/// </summary>
[CogDocSummary("Represents the method that will handle the MovePart event of an ICogAcqFifo.  The method must have the same parameters as this delegate.")]
[CogDocParam("sender", "The source of the event.")]
[CogDocParam("e", "An instance of CogMovePartEventArgs containing the data for this event.")]
public delegate void CogMovePartEventHandler(object sender, CogMovePartEventArgs e);

}

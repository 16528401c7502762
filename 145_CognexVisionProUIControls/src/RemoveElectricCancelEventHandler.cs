/*
 * Handler type for a cancelable remove-electric event, which receives
 * RemoveElectricCancelEventArgs.
 */
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls;

public delegate void RemoveElectricCancelEventHandler(object sender, RemoveElectricCancelEventArgs e);

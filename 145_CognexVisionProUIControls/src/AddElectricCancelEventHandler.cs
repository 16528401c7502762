/*
 * Delegate type for handlers of a cancelable add-electric event, which receive the sender and an
 * AddElectricCancelEventArgs.
 */
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls;

public delegate void AddElectricCancelEventHandler(object sender, AddElectricCancelEventArgs e);

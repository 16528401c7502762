/*
 * Delegate type for handlers of an add-electric event, which receive the sender and an
 * AddElectricEventArgs.
 */
namespace Cognex.VisionProUI.Controls;

public delegate void AddElectricEventHandler(object sender, AddElectricEventArgs e);

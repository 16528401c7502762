/*
 * Handler type for a remove-electric event, which receives RemoveElectricEventArgs.
 */
namespace Cognex.VisionProUI.Controls;

public delegate void RemoveElectricEventHandler(object sender, RemoveElectricEventArgs e);

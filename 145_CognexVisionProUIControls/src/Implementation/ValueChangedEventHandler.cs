/*
 * Handler type for value changes, the type of IPropertyLiaisonControl.ValueChanged.
 */
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Implementation;

public delegate void ValueChangedEventHandler(object sender, ValueChangedEventArgs e);

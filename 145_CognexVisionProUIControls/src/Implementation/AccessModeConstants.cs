/*
 * Four access states for a control, ordered from DisabledAndReadOnly (0) to ReadWrite (3), which
 * IPropertyLiaisonControl.SetAccessMode accepts.
 */
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Implementation;

public enum AccessModeConstants
{
	DisabledAndReadOnly,
	Disabled,
	ReadOnly,
	ReadWrite
}

/*
 * Internal delegate that takes the new value as a single object.
 */
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Implementation;

internal delegate void SetValueDelegate(object toValue);

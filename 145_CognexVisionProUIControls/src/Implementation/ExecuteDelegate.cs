/*
 * Delegate type that takes its arguments as one object array, so callers pack and unpack the
 * values themselves.
 */
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Implementation;

public delegate void ExecuteDelegate(object[] args);

using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Cognex.Telvaren.Net.Implementation
{
	/// <summary>
	/// This is the event handler that TelvarenCogNamer uses to notify the calling class when a response packet is
	/// received for a request it sent.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
  [ComVisible(false)]
  [CLSCompliant(false)]
  public delegate void TelvarenCogNamerPacketEventHandler(object sender, TelvarenCogNamerPacketEventArgs e);
}

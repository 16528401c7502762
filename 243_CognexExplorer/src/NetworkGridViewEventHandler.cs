/*
 * Handler signature for network grid view events, marked as not CLS-compliant.
 */
using System;

namespace Cognex.Explorer
{
	[CLSCompliant(false)]
	public delegate void NetworkGridViewEventHandler(object sender, NetworkGridViewEventArgs e);
}

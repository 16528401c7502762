/*
 * Four tray icon states for IOpcTrayIcon.Icon. Undecorated is the default zero value.
 */
using System;

namespace Cognex.InSight.Opc.Controls
{
	internal enum OpcTrayIconType
	{
		Undecorated,
		Running,
		Error,
		Exception
	}
}

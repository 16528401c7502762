/*
 * Declares the handler signature for track bar numeric edit events, which receive the sender as
 * Object and a LiteUITrackBarNumericEditEventArgs.
 */
using System;
using Microsoft.Win32;

using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Data;
using Telerik.WinControls.Design;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Properties;

namespace Cognex.InSight.EZBuilderView.Controls
{
	public delegate void LiteUITrackBarNumericEditEventHandler(Object sender, LiteUITrackBarNumericEditEventArgs e);
}

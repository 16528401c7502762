/*
 * Adds a handler to IFenvavelPermissionBased with the EventHandler signature, so it can subscribe
 * to EventHandler events directly.
 */
using System;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.EZBuilderView.UserAccess
{
	internal interface IFenvavelPermissionBasedUsingEasyBuilder : IFenvavelPermissionBased
	{
		void UpdatePermissionsOnInsightChange( Object sender, EventArgs notUsed );
	}
}

/*
 * Names the four clickable parts of a back/forward palette button and the internal handler
 * signature raised when one is clicked.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace Cognex.InSight.EZBuilderView.Palette
{
	/// <summary>
	/// BackGround is 0 and DropDownArrow is 3, following declaration order.
	/// </summary>
	public enum BackFwdButtonItem
	{
		BackGround,
		BackButton,
		ForwardButton,
		DropDownArrow
	}

	internal delegate void BackFwdButtonItemClickedEventHandler( Object sender, BackFwdlButtonItemClickedEventArgs e );
}

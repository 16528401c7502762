/*
 * Event data carrying a removed web element, which only this class can set.
 */
using Cognex.Designer.Core;
using System;

namespace Cognex.Designer.WebHMI.IDE
{
	public class WebElementRemovedEventArgs : EventArgs
	{
		public IWebElement RemovedWebElement
		{
			get;
			private set;
		}
	}
}

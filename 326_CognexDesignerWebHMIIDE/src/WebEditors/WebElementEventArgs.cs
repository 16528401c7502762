/*
 * Event payloads that carry a web element that was added or removed, or a zoom level with an
 * index; each constructor stores its arguments unchanged in readonly fields that getters expose,
 * so a payload cannot change after it is built.
 */
using System;

namespace Cognex.Designer.WebHMI.IDE.WebEditors
{
	public class WebElementAddedEventArgs : EventArgs
	{
		private readonly IWebElement _addedWebElement;

		/// <summary>
		/// The element is stored as passed, with no null check.
		/// </summary>
		public WebElementAddedEventArgs(IWebElement webElement)
		{
			_addedWebElement = webElement;
		}

		// ReSharper disable once UnusedMember.Global : public API
		public IWebElement AddedWebElement
		{
			get { return _addedWebElement; }
		}
	}

	public class WebElementRemovedEventArgs : EventArgs
	{
		private readonly IWebElement _removedWebElement;

		public WebElementRemovedEventArgs(IWebElement webElement)
		{
			_removedWebElement = webElement;
		}

		// ReSharper disable once UnusedMember.Global : public API
		public IWebElement RemovedWebElement
		{
			get { return _removedWebElement; }
		}
	}

	public class ZoomChangedEventArgs
	{
		private readonly double _level;
		private readonly int _index;

        /// <summary>
        /// Level and index are stored independently; nothing here checks that they agree.
        /// </summary>
        public ZoomChangedEventArgs(double level, int index)
		{
			_level = level;
            _index = index;
		}

		public double Level
		{
			get { return _level; }
		}

		public int Index
		{
			get { return _index; }
		}
	}
}

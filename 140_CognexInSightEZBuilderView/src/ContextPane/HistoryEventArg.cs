/*
 * Carries one HistoryElement with an event. The help presenter reads its Url as either a topic
 * name or a history entry.
 */
using System;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public class HistoryEventArg : EventArgs
    {
        private HistoryElement _url;

        public HistoryElement Url
        {
            get { return _url; }
            set { _url = value; }
        }

        public HistoryEventArg(HistoryElement url)
        {
            _url = url;
        }
    }
}

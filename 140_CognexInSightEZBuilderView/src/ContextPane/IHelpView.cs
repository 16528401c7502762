/*
 * Declares a help browser view that shows a URL or text and raises back, forward, home and history
 * clicks. It also passes on WebBrowser navigation events and takes the back and forward history
 * lists for its drop-down.
 */
using System;
using System.Windows.Forms;
using System.Collections.ObjectModel;

namespace Cognex.InSight.EZBuilderView.ContextPane {
    public interface IHelpView {
        Uri HelpUrl { get; set; }
        string HelpText { get; set; }
        string HelpTitle { get; }
        event EventHandler BackClicked;
        event EventHandler ForwardClicked;
        event EventHandler HomeClicked;
        event EventHandler<HistoryEventArg> HistoryClicked;
        event WebBrowserDocumentCompletedEventHandler DocumentCompleted;
        event WebBrowserNavigatingEventHandler Navigating;
        void GoBack();
        void GoForward();
        void SetHistoryDropDown(ReadOnlyCollection<HistoryElement> backHistory, ReadOnlyCollection<HistoryElement> forwardHistory);
    }
}

/*
 * Declares a help model that reports URL changes through HistoryEventArg events.
 */
using System;

namespace Cognex.InSight.EZBuilderView.ContextPane {
    public interface IHelpModel {
        event EventHandler<HistoryEventArg> UrlChanged;
    }
}
